/*
 * Draws a non-interactive decorative background of twinkling dots and two periodic diagonal
 * streaks. The constructor builds a fixed pool of 100 dots, stored as fractional positions from a
 * seeded generator, plus two streak paths. Update places them for a given size, shows a subset
 * scaled by area and frame rate, and restarts their animations after StopAnimations clears the old
 * ones. Brushes are bound by resource reference, so their colours follow resource changes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace MultiTool.Desktop.UI;

internal sealed class AmbientCanvas : Canvas
{
    private readonly List<(Ellipse Dot, double X, double Y)> dots = [];
    private readonly List<Path> streaks = [];

    public AmbientCanvas()
    {
        IsHitTestVisible = false;
        ClipToBounds = true;
        // Fixed seed, so the dot layout is the same on every run.
        var random = new Random(714);
        for (var i = 0; i < 100; i++)
        {
            // Every ninth dot is 2.8 px; the rest range from 1.2 to 2.2 px.
            var size = i % 9 == 0 ? 2.8 : 1.2 + random.NextDouble();
            var dot = new Ellipse { Width = size, Height = size, Opacity = .55 };
            dot.SetResourceReference(Ellipse.FillProperty, i % 4 == 0 ? ga.ii.ar() : ga.ii.ce());
            dots.Add((dot, random.NextDouble(), random.NextDouble()));
            Children.Add(dot);
        }
        for (var i = 0; i < 2; i++)
        {
            var path = new Path
            {
                Data = Geometry.Parse(ga.ii.cF()),
                StrokeThickness = 1.8,
                StrokeStartLineCap = PenLineCap.Round,
                StrokeEndLineCap = PenLineCap.Round,
                RenderTransform = new TranslateTransform(),
                Opacity = 0,
                OpacityMask = new LinearGradientBrush(Colors.Transparent, Colors.White, 0),
            };
            path.SetResourceReference(Shape.StrokeProperty, ga.ii.ar());
            streaks.Add(path);
            Children.Add(path);
        }
    }

    public void StopAnimations()
    {
        // Passing null removes the animation, so the opacity returns to its base value.
        foreach (var (dot,_,_) in dots) dot.BeginAnimation(OpacityProperty, null);
        foreach (var path in streaks)
        {
            path.BeginAnimation(OpacityProperty, null);
            if (path.RenderTransform is TranslateTransform t)
            {
                t.BeginAnimation(TranslateTransform.XProperty, null);
                t.BeginAnimation(TranslateTransform.YProperty, null);
            }
        }
    }

    public void Update(double w, double h, int fps, bool enabled, bool targetVisible, double intensity)
    {
        StopAnimations();
        // For 800×600 at 30 fps: 480000/14000 ≈ 34.3, and times 30/50 that gives 20 dots; 1400×900
        // at 60 fps gives 108, which is clamped to 100.
        var count = Math.Clamp((int)(Math.Max(20, w * h / 14000) * fps / 50), 8, 100);
        for (var i = 0; i < dots.Count; i++)
        {
            var item = dots[i];
            SetLeft(item.Dot, item.X * w);
            SetTop(item.Dot, item.Y * h);
            item.Dot.Visibility = i < count ? Visibility.Visible : Visibility.Collapsed;
            if (!enabled || i >= count) continue;
            // Start opacity cycles through .25, .35 and .45, and each half-cycle lasts 2.5 to 6.1
            // s at intensity 1; the negative begin time starts each dot part-way through its
            // cycle, so the dots do not pulse together.
            var fade = new DoubleAnimation(.25 + i % 3 * .1, .95, TimeSpan.FromSeconds((2.5 + i % 7 * .6) / intensity))
            {
                AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever,
                BeginTime = TimeSpan.FromSeconds(-i * .37), EasingFunction = new SineEase()
            };
            Timeline.SetDesiredFrameRate(fade, 30);
            item.Dot.BeginAnimation(OpacityProperty, fade);
        }
        for (var i = 0; i < streaks.Count; i++)
        {
            var p = streaks[i];
            SetLeft(p, w * (.12 + i * .30)); SetTop(p, h * (.12 + i * .23));
            if (!enabled || !targetVisible) continue; // Disabled or hidden: no animation.
            // At intensity 1 the streaks fire 5 s and 15 s into each 26 s period. Each fades in
            // within .18 s and out by 1.6 s while moving travel px right and 0.38 of that down; on
            // a 1000 px wide canvas travel is 420 and the drop is about 160.
            var start = (5 + i * 10) / intensity;
            var period = 26d / intensity;
            var travel = Math.Min(420, w * .48);
            var op = Keys(period,(0,0),(start,0),(start+.18/intensity,.95),(start+1.1/intensity,.75),(start+1.6/intensity,0));
            p.BeginAnimation(OpacityProperty, op);
            var t = (TranslateTransform)p.RenderTransform;
            t.BeginAnimation(TranslateTransform.XProperty, Keys(period,(0,0),(start,0),(start+1.6/intensity,travel)));
            t.BeginAnimation(TranslateTransform.YProperty, Keys(period,(0,0),(start,0),(start+1.6/intensity,travel*.38)));
        }
    }

    private static DoubleAnimationUsingKeyFrames Keys(double duration, params (double t,double v)[] frames)
    {
        // Key times are absolute seconds inside the single duration, and the whole sequence
        // repeats forever.
        var animation = new DoubleAnimationUsingKeyFrames { Duration = TimeSpan.FromSeconds(duration), RepeatBehavior = RepeatBehavior.Forever };
        foreach (var (t,v) in frames) animation.KeyFrames.Add(new LinearDoubleKeyFrame(v, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(t))));
        Timeline.SetDesiredFrameRate(animation, 30);
        return animation;
    }
}
