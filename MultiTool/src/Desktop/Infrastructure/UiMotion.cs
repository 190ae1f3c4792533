/*
 * Provides two attached boolean properties that add opacity effects to any framework element.
 * Setting the hover flag subscribes or unsubscribes one shared handler that dims the element to
 * 85% opacity under the mouse and restores it on leave. Setting the other flag to true hooks
 * Loaded so that every load plays a short fade-in from 65% opacity, but only while system
 * client-area animation is on.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace MultiTool.Desktop.Infrastructure;

public static class UiMotion
{
    public static readonly DependencyProperty HoverEnabledProperty =
        DependencyProperty.RegisterAttached(ga.ii.cf(), typeof(bool), typeof(UiMotion),
            new PropertyMetadata(false, static (b, _) =>
            {
                if (b is not FrameworkElement element) return;
                // Reads the new value from the element: true adds both handlers and false removes
                // them, so clearing the flag undoes the subscription.
                if ((bool)element.GetValue(HoverEnabledProperty))
                {
                    element.MouseEnter += OnHoverChanged;
                    element.MouseLeave += OnHoverChanged;
                }
                else { element.MouseEnter -= OnHoverChanged; element.MouseLeave -= OnHoverChanged; }
            }));

    private static void OnHoverChanged(object sender, MouseEventArgs args)
    {
        var e = (FrameworkElement)sender;
        // With only a target value, the animation starts from the current animated opacity, so
        // leaving mid-fade reverses smoothly; with system animations off the duration is zero and
        // the opacity jumps.
        e.BeginAnimation(UIElement.OpacityProperty, new DoubleAnimation(e.IsMouseOver ? .85 : 1, TimeSpan.FromMilliseconds(SystemParameters.ClientAreaAnimation ? 140 : 0)));
    }

    public static bool GetHoverEnabled(DependencyObject o) => (bool)o.GetValue(HoverEnabledProperty);
    public static void SetHoverEnabled(DependencyObject o, bool value) => o.SetValue(HoverEnabledProperty, value);

    public static readonly DependencyProperty EnabledProperty =
        DependencyProperty.RegisterAttached(ga.ii.cE(), typeof(bool), typeof(UiMotion),
            new PropertyMetadata(false, static (b, e) =>
            {
                if (b is not FrameworkElement element || e.NewValue is not true) return;
                element.Loaded += static (sender, _) =>
                {
                    // Keep controls fully visible after entrance.
                    if (SystemParameters.ClientAreaAnimation)
                        ((FrameworkElement)sender).BeginAnimation(UIElement.OpacityProperty,
                            new DoubleAnimation(.65, 1, TimeSpan.FromMilliseconds(140))
                            { FillBehavior = FillBehavior.Stop });
                };
            }));

    public static bool GetEnabled(DependencyObject o) => (bool)o.GetValue(EnabledProperty);
    public static void SetEnabled(DependencyObject o, bool value) => o.SetValue(EnabledProperty, value);
}
