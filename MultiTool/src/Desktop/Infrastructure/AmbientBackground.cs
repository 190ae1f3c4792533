/*
 * Draws a decorative backdrop behind page content: three ellipses filled from theme brushes on a
 * clipped canvas, plus a starfield layer above them that is shown only in Cosmos mode. Every
 * dependency property change, size change, load, visibility change, window state or activation
 * change and system animation setting change funnels into ApplyState. ApplyState stops all motion,
 * re-lays out the ellipses, sets the layer opacity and the read-only MotionStatus text, and only
 * then restarts animation if no gate blocks it. The host window is captured on Loaded and released
 * on Unloaded, so the window-driven pauses work only while the control is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using MultiTool.Desktop.Services;

namespace MultiTool.Desktop.Infrastructure;

/// <summary>
/// Global themed ambient layer. Aurora is the classic gradient animation; Cosmos is a
/// decorative-only theme-tinted starfield. It is always hit-test invisible and is
/// intended to sit behind normal content without changing tool behavior.
/// </summary>
public sealed class AmbientBackground : Grid
{
    /// <summary>
    /// Added after the nebula canvas in the constructor, so it draws above the ellipses; ApplyState
    /// collapses it outside Cosmos mode.
    /// </summary>
    private readonly StarfieldLayer _starLayer = new();
    /// <summary>
    /// Set only by ApplyState once motion has started and cleared by StopAnimation; IsAnimating
    /// exposes it.
    /// </summary>
    private bool _isAnimating;
    /// <summary>
    /// Holds the three ellipses added in the constructor; LayoutNebulaeList and ApplyState index
    /// them 0 to 2, matching the three-entry position tables.
    /// </summary>
    private readonly List<Ellipse> _nebulaeList = [];
    private readonly Canvas _nebulaeCanvas;
    /// <summary>
    /// Host window captured in OnLoaded; it is null before load, after unload, or when the control
    /// is not inside a Window, and then the minimized and background pauses never apply.
    /// </summary>
    private Window? _window;

    public static readonly DependencyProperty ModeProperty =
        DependencyProperty.Register(nameof(Mode), typeof(string), typeof(AmbientBackground),
            new PropertyMetadata(ThemeService.AmbientAuroraMode, OnVisualPropertyChanged));
    public static readonly DependencyProperty IntensityProperty =
        DependencyProperty.Register(nameof(Intensity), typeof(double), typeof(AmbientBackground),
            new PropertyMetadata(35.0, OnVisualPropertyChanged));
    public static readonly DependencyProperty MotionEnabledProperty =
        DependencyProperty.Register(nameof(MotionEnabled), typeof(bool), typeof(AmbientBackground),
            new PropertyMetadata(true, OnVisualPropertyChanged));
    public static readonly DependencyProperty SpeedProperty =
        DependencyProperty.Register(nameof(Speed), typeof(double), typeof(AmbientBackground),
            new PropertyMetadata(100.0, OnVisualPropertyChanged));
    /// <summary>
    /// Read-only key: only ApplyState writes MotionStatus, through SetValue with this key, so
    /// outside code can read the status but not set it.
    /// </summary>
    private static readonly DependencyPropertyKey MotionStatusPropertyKey =
        DependencyProperty.RegisterReadOnly(nameof(MotionStatus), typeof(string), typeof(AmbientBackground),
            new PropertyMetadata(ThemeService.AmbientStatusActive));
    public static readonly DependencyProperty MotionStatusProperty = MotionStatusPropertyKey.DependencyProperty;
    public static readonly DependencyProperty StarDensityProperty =
        DependencyProperty.Register(nameof(StarDensity), typeof(int), typeof(AmbientBackground),
            new PropertyMetadata(50, OnVisualPropertyChanged));
    public static readonly DependencyProperty ShootingStarsProperty =
        DependencyProperty.Register(nameof(ShootingStars), typeof(bool), typeof(AmbientBackground),
            new PropertyMetadata(true, OnVisualPropertyChanged));

    public string MotionStatus => (string)GetValue(MotionStatusProperty);
    public double Speed { get => (double)GetValue(SpeedProperty); set => SetValue(SpeedProperty, value); }
    public string Mode { get => (string)GetValue(ModeProperty); set => SetValue(ModeProperty, value); }
    public double Intensity
    {
        get => (double)GetValue(IntensityProperty);
        set => SetValue(IntensityProperty, value);
    }
    public bool MotionEnabled
    {
        get => (bool)GetValue(MotionEnabledProperty);
        set => SetValue(MotionEnabledProperty, value);
    }

    /// <summary>Star density in percent, clamped to 20–100 before it reaches StarfieldLayer.</summary>
    public int StarDensity { get => (int)GetValue(StarDensityProperty); set => SetValue(StarDensityProperty, value); }

    /// <summary>Cosmos shooting-star streaks.</summary>
    public bool ShootingStars { get => (bool)GetValue(ShootingStarsProperty); set => SetValue(ShootingStarsProperty, value); }

    /// <summary>True while the ambient effect is animating.</summary>
    public bool IsAnimating => _isAnimating;

    public AmbientBackground()
    {
        _nebulaeCanvas = new Canvas { ClipToBounds = true };
        // The control never receives mouse input, so it can sit under other content without
        // intercepting clicks.
        IsHitTestVisible = false;
        Focusable = false;
        ClipToBounds = true;
        // Child order sets stacking: the nebula canvas goes first and the star layer last, so the
        // stars paint over the ellipses.
        Children.Add(_nebulaeCanvas);
        AddEllipse(ThemeService.AmbientTealResource);
        AddEllipse(ThemeService.AmbientPurpleResource);
        AddEllipse(ThemeService.AmbientNeutralResource);
        Children.Add(_starLayer);
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
        IsVisibleChanged += OnMotionStateChanged;
        SizeChanged += OnSizeChanged;
    }

    private void AddEllipse(string brushResource)
    {
        var ellipse = new Ellipse { RenderTransform = new TranslateTransform() };
        // A resource reference rather than a one-time lookup, so the fill follows theme brush
        // swaps without rebuilding the ellipse.
        ellipse.SetResourceReference(Shape.FillProperty, brushResource);
        _nebulaeList.Add(ellipse);
        _nebulaeCanvas.Children.Add(ellipse);
    }

    private void LayoutNebulaeList()
    {
        // Max(1, …) keeps the sizes positive before the first layout, when ActualWidth and
        // ActualHeight are 0. Positions are fractions of the control size: in Aurora at 1000×600
        // each ellipse is 1050×750 and the first sits at left 250, top -240, partly off the
        // clipped canvas.
        double w = Math.Max(1, ActualWidth), h = Math.Max(1, ActualHeight);
        (double X, double Y)[] positions = Mode == ThemeService.AmbientCosmosMode
            ? [(-0.25, 0.30), (0.25, -0.28), (0.45, 0.45)]
            : [(0.25, -0.40), (-0.35, 0.15), (0.10, 0.40)];
        for (int i = 0; i < _nebulaeList.Count; i++)
        {
            var e = _nebulaeList[i];
            e.Width = w * (Mode == ThemeService.AmbientCosmosMode ? 1.2 : 1.05);
            e.Height = h * (Mode == ThemeService.AmbientCosmosMode ? 0.8 : 1.25);
            Canvas.SetLeft(e, positions[i].X * w);
            Canvas.SetTop(e, positions[i].Y * h);
        }
    }

    protected override Size MeasureOverride(Size available)
    {
        // Infinite sizes are replaced by 0 when measuring the children, and the control reports a
        // zero desired size, so the background never grows its parent and takes whatever size
        // arrange gives it.
        base.MeasureOverride(new Size(double.IsInfinity(available.Width) ? 0 : available.Width, double.IsInfinity(available.Height) ? 0 : available.Height));
        return new Size(0, 0);
    }

    private static void OnVisualPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) => ((AmbientBackground)d).ApplyState();
    /// <summary>
    /// Window.GetWindow needs the element to be in a tree, so the hooks are made here rather than
    /// in the constructor. OnUnloaded removes the same handlers, because a static event would
    /// otherwise keep this control referenced.
    /// </summary>
    private void OnLoaded(object sender, RoutedEventArgs e) { _window = Window.GetWindow(this); if (_window is not null) { _window.StateChanged += OnMotionStateChanged; _window.Activated += OnMotionStateChanged; _window.Deactivated += OnMotionStateChanged; } SystemParameters.StaticPropertyChanged += OnSystemPropertyChanged; ApplyState(); }
    private void OnUnloaded(object sender, RoutedEventArgs e) { SystemParameters.StaticPropertyChanged -= OnSystemPropertyChanged; if (_window is not null) { _window.StateChanged -= OnMotionStateChanged; _window.Activated -= OnMotionStateChanged; _window.Deactivated -= OnMotionStateChanged; } _window = null; StopAnimation(); }
    /// <summary>
    /// Only ClientAreaAnimation matters here; ApplyState is queued through the Dispatcher rather
    /// than run inline.
    /// </summary>
    private void OnSystemPropertyChanged(object? sender, PropertyChangedEventArgs e) { if (e.PropertyName == nameof(SystemParameters.ClientAreaAnimation)) Dispatcher.InvokeAsync(ApplyState); }
    private void OnMotionStateChanged(object? sender, EventArgs e) => ApplyState();
    /// <summary>
    /// This overload matches the DependencyPropertyChangedEventHandler signature of
    /// IsVisibleChanged; the EventArgs overload serves the window events.
    /// </summary>
    private void OnMotionStateChanged(object sender, DependencyPropertyChangedEventArgs e) => ApplyState();
    private void OnSizeChanged(object sender, SizeChangedEventArgs e) => ApplyState();

    private void StopAnimation()
    {
        // Passing null to BeginAnimation removes the running animation, so each property returns
        // to its base value.
        foreach (Ellipse e in _nebulaeList) { e.BeginAnimation(OpacityProperty, null); if (e.RenderTransform is TranslateTransform t) { t.BeginAnimation(TranslateTransform.XProperty, null); t.BeginAnimation(TranslateTransform.YProperty, null); } }
        _starLayer.Stop();
        _isAnimating = false;
    }

    private void ApplyState()
    {
        // Everything is torn down first, so repeated calls never stack animations and each change
        // rebuilds the effect from scratch.
        StopAnimation();
        LayoutNebulaeList();
        bool isCosmos = Mode == ThemeService.AmbientCosmosMode;
        bool isKnownMode = isCosmos || Mode == ThemeService.AmbientAuroraMode || Mode == ThemeService.AmbientNeutralMode;
        _starLayer.Visibility = isCosmos ? Visibility.Visible : Visibility.Collapsed;
        _nebulaeCanvas.Opacity = isCosmos ? 0.22 : 0.72;
        // The Speed percent becomes a multiplier: 150 gives 1.5, 300 clamps to 2.0, 10 clamps to
        // 0.5, and NaN or infinity falls back to 1.0.
        double s = double.IsFinite(Speed) ? Math.Clamp(Speed, 50.0, 200.0) / 100.0 : 1.0;
        // The starfield starts with motion off, so stars are drawn even when a gate below blocks
        // animation; the later Start call restarts it with motion on.
        if (isCosmos) _starLayer.Start(ActualWidth, ActualHeight, Math.Clamp(StarDensity, 20, 100), false, ShootingStars, s);
        // Intensity 35 gives 0.35 × 0.85 ≈ 0.30. An unknown mode or a non-finite intensity makes
        // the whole layer transparent.
        Opacity = isKnownMode && double.IsFinite(Intensity) ? Math.Clamp(Intensity, 0, 100) / 100.0 * 0.85 : 0;
        // Guards the indexing below; with the constructor's three ellipses this does not return.
        if (_nebulaeList.Count < 3) return;
        // The third ellipse, with the neutral brush, shows only in Neutral and Cosmos modes;
        // Aurora uses just the first two.
        _nebulaeList[2].Visibility = Mode == ThemeService.AmbientNeutralMode || Mode == ThemeService.AmbientCosmosMode ? Visibility.Visible : Visibility.Collapsed;
        // The checks run in priority order and the first match wins: a minimized window with
        // MotionEnabled false reports reduced motion, not paused.
        string motion = !isKnownMode ? ThemeService.AmbientStatusDisabled : Opacity == 0 ? ThemeService.AmbientStatusZeroIntensity
            : !MotionEnabled ? ThemeService.AmbientStatusReducedMotion
            : !SystemParameters.ClientAreaAnimation ? ThemeService.AmbientStatusSystemReducedMotion
            : _window?.WindowState == WindowState.Minimized ? ThemeService.AmbientStatusPausedMinimized
            : _window is not null && !_window.IsActive ? ThemeService.AmbientStatusPausedBackground
            : isCosmos ? (ShootingStars ? ThemeService.AmbientStatusActiveShootingStars : ThemeService.AmbientStatusActive)
            : ThemeService.AmbientStatusActive;
        SetValue(MotionStatusPropertyKey, motion);
        // The status is already written, so these gates stop motion without changing it. IsLoaded
        // and IsVisible block animation but are never reported in MotionStatus.
        if (!isKnownMode || Opacity == 0 || !MotionEnabled || !IsLoaded || !IsVisible || !SystemParameters.ClientAreaAnimation) return;
        // A --screenshot-mode command-line argument keeps the layer still and leaves the computed
        // status as it is.
        if (_window?.WindowState == WindowState.Minimized || _window is not null && !_window.IsActive || Environment.GetCommandLineArgs().Contains("--screenshot-mode")) return;
        // Respect system reduced-motion/client animation settings and only animate while visible.
        if (isCosmos)
        {
            _starLayer.Start(ActualWidth, ActualHeight, Math.Clamp(StarDensity, 20, 100), true, ShootingStars, s);
            _isAnimating = true;
            return;
        }
        for (int i = 0; i < _nebulaeList.Count; i++)
        {
            var e = _nebulaeList[i];
            // Each ellipse gets its own period of (8 + 3i) / s seconds: 8, 11 and 14 s at speed 1,
            // halved at speed 2, so the three drift out of phase.
            double period = (8 + i * 3.0) / s;
            var opacity = new DoubleAnimation(0.65, 1.0, TimeSpan.FromSeconds(period)) { AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever };
            // Caps the timeline at 30 frames per second, since the effect is only decorative.
            Timeline.SetDesiredFrameRate(opacity, 30);
            e.BeginAnimation(OpacityProperty, opacity);
            // Drift amplitude is 18% of the size, clamped: a 1000-pixel width gives 180 on X, a
            // 2000-pixel width clamps to 220, and a 100-pixel width rises to 30. Y uses the range
            // 24–160.
            foreach (var (property, amplitude) in new[] { (TranslateTransform.XProperty, Math.Clamp(ActualWidth * 0.18, 30, 220)), (TranslateTransform.YProperty, Math.Clamp(ActualHeight * 0.18, 24, 160)) })
            {
                // Even-indexed ellipses move opposite to odd-indexed ones.
                int sign = i % 2 == 0 ? 1 : -1;
                // The Y animation runs 2 s longer than X, so the two axes fall out of step and the
                // path is a curve rather than a repeating straight line.
                var animation = new DoubleAnimation(-amplitude * sign, amplitude * sign, TimeSpan.FromSeconds(period + (property == TranslateTransform.YProperty ? 2 : 0))) { AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever, EasingFunction = new SineEase { EasingMode = EasingMode.EaseInOut } };
                Timeline.SetDesiredFrameRate(animation, 30);
                ((TranslateTransform)e.RenderTransform).BeginAnimation(property, animation);
            }
        }
        // Reached only in Aurora and Neutral modes, after all three ellipses are animated.
        _isAnimating = true;
    }
}
