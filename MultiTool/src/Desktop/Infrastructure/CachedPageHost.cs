/*
 * Shows a page object by building its UI once from the implicit DataTemplate for the object's
 * type. Whenever the same object is set again, that element is reused, so view state survives
 * switching away and back.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace MultiTool.Desktop.Infrastructure;

/// <summary>Keeps loaded page UI elements alive between module switches (instead of reloading)
/// while the app itself stays open.</summary>
public sealed class CachedPageHost : ContentControl
{
    public static readonly DependencyProperty PageProperty =
        DependencyProperty.Register(nameof(Page), typeof(object), typeof(CachedPageHost),
            new PropertyMetadata(null, OnPageChanged));

    /// <summary>
    /// Keyed by the page object itself, using its Equals and GetHashCode. Entries are never
    /// removed, so every page shown stays in memory for the host's lifetime.
    /// </summary>
    private readonly Dictionary<object, FrameworkElement> _cache = new();

    public object? Page
    {
        get => GetValue(PageProperty);
        set => SetValue(PageProperty, value);
    }

    private static void OnPageChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var host = (CachedPageHost)d;
        if (e.NewValue is null) { host.Content = null; return; }

        if (!host._cache.TryGetValue(e.NewValue, out var element))
        {
            // FindResource throws if no DataTemplate is keyed to the page's type.
            var template = (DataTemplate)host.FindResource(new DataTemplateKey(e.NewValue.GetType()));
            element = (FrameworkElement)template.LoadContent()!;
            element.DataContext = e.NewValue;
            host._cache[e.NewValue] = element;
        }

        host.Content = element;
    }
}
