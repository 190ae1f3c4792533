/*
 * Shows a module's field groups in an ItemsControl that is built once per ModuleInfo and then
 * reused, so switching between modules back and forth keeps the same controls.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MultiTool.Desktop.Models;

namespace MultiTool.Desktop.Infrastructure;

public sealed class ModuleFieldsHost : ContentControl
{
    public static readonly DependencyProperty ModuleProperty = DependencyProperty.Register(nameof(Module), typeof(ModuleInfo), typeof(ModuleFieldsHost), new PropertyMetadata(null, OnModuleChanged));
    /// <summary>
    /// Entries are never removed, so each module shown keeps its control for the host's lifetime.
    /// </summary>
    private readonly Dictionary<ModuleInfo, ItemsControl> cache = new();
    public ModuleInfo? Module { get => (ModuleInfo?)GetValue(ModuleProperty); set => SetValue(ModuleProperty, value); }
    private static void OnModuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        var host = (ModuleFieldsHost)d;
        if (e.NewValue is not ModuleInfo module) { host.Content = null; return; }
        if (!host.cache.TryGetValue(module, out var control))
        {
            // Both resources are looked up from this host upward, and FindResource throws if
            // either is missing. ItemsSource is set directly to the object module.Groups returns
            // on first display, not through a Binding.
            control = new ItemsControl { ItemsSource = module.Groups, ItemTemplate = (DataTemplate)host.FindResource("GroupDataTemplate"), ItemsPanel = (ItemsPanelTemplate)host.FindResource("UniformGroupsPanelTemplate") };
            host.cache.Add(module, control);
        }
        host.Content = control;
    }
}
