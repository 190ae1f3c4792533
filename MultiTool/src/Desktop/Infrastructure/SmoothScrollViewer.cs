/*
 * Replaces the built-in wheel scrolling of a vertical scroll viewer with an eased animation toward
 * a target offset. A wheel event moves the shared target and, when the viewer is idle, subscribes
 * Tick to per-frame rendering. Each Tick closes part of the remaining gap and calls Stop once the
 * offset is within 0.6 px of the target. Mouse presses, key presses, unloading and RestoreOffset
 * all call Stop first, so the animation does not compete with other scrolling.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace MultiTool.Desktop.Infrastructure;

public sealed class SmoothScrollViewer : ScrollViewer
{
    private double target;
    private bool animating;
    private readonly Stopwatch timer = new();

    public SmoothScrollViewer() => Unloaded += OnUnloaded;

    protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
    {
        // Walks from the wheel's source up to this viewer, using the visual tree for visuals and
        // the logical tree otherwise, so a nested combo box or scroll viewer keeps its own wheel
        // handling.
        for (DependencyObject? source = e.OriginalSource as DependencyObject;
             source is not null && !ReferenceEquals(source, this);
             source = source is Visual or Visual3D ? VisualTreeHelper.GetParent(source) : LogicalTreeHelper.GetParent(source))
        {
            if (source is ComboBox or ScrollViewer)
            {
                base.OnPreviewMouseWheel(e);
                return;
            }
        }
        if (!SystemParameters.ClientAreaAnimation || ScrollableHeight <= 0)
        {
            base.OnPreviewMouseWheel(e);
            return;
        }
        // While an animation runs, new wheel input adds onto the pending target, so quick turns
        // accumulate instead of restarting from the current offset.
        if (!animating) target = VerticalOffset;
        // One notch (Delta 120) moves the target 78 px up, clamped to the scrollable range.
        target = Math.Clamp(target - e.Delta * 0.65, 0, ScrollableHeight);
        if (!animating)
        {
            animating = true;
            timer.Restart();
            CompositionTarget.Rendering += Tick;
        }
        e.Handled = true;
    }

    private void Tick(object? sender, EventArgs args)
    {
        // Advance by the real rendering interval, while the exponential blend gives
        // the same amount of motion on 60 Hz, 120 Hz, 165 Hz and 240 Hz displays.
        var dt = Math.Min(0.05, timer.Elapsed.TotalSeconds);
        timer.Restart();
        // Reclamped every frame because the content can shrink while the animation runs.
        target = Math.Clamp(target, 0, ScrollableHeight);
        var gap = target - VerticalOffset;
        // The blend only approaches the target asymptotically, so it snaps to the target once the
        // gap is small.
        if (Math.Abs(gap) < 0.6)
        {
            ScrollToVerticalOffset(target);
            Stop();
            return;
        }
        // At 60 Hz dt is about 0.0167 s, so a frame covers about 41% of the remaining gap; after a
        // stall dt is capped at 0.05 s, which covers about 80%.
        ScrollToVerticalOffset(VerticalOffset + gap * (1 - Math.Exp(-32 * dt)));
    }

    private void Stop()
    {
        if (animating) CompositionTarget.Rendering -= Tick;
        animating = false;
        timer.Stop();
    }

    public void RestoreOffset(double value)
    {
        Stop();
        target = Math.Clamp(value, 0, ScrollableHeight);
        ScrollToVerticalOffset(target);
    }

    protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
    {
        Stop();
        base.OnPreviewMouseDown(e);
    }

    protected override void OnPreviewKeyDown(KeyEventArgs e)
    {
        Stop();
        base.OnPreviewKeyDown(e);
    }

    private void OnUnloaded(object sender, RoutedEventArgs e) => Stop();
}
