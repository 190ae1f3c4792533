using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using MultiTool.Desktop.Infrastructure;
using MultiTool.Desktop.ViewModels;

namespace MultiTool.Desktop.Views;

/// <summary>Module page; remembers the scroll position of each module.</summary>
public partial class ModuleView : UserControl
{
    /// <summary>Vertical scroll offset of each module's page, kept while the modules switch back and forth.</summary>
    private readonly Dictionary<string, double> _offsets = new();

    private ModulePageViewModel? _viewModel;
    /// <summary>
    /// Id of the module the scroller currently shows, or null when none is selected.
    /// </summary>
    private string? _current;

    public ModuleView()
    {
        InitializeComponent();
        Loaded += OnLoaded;
        Unloaded += OnUnloaded;
    }

    /// <summary>Remembers the scroll offset of the module currently shown.</summary>
    private void SaveOffset()
    {
        if (_current != null)
        {
            _offsets[_current] = Scroller.VerticalOffset;
        }
    }

    /// <summary>Switches to the selected module, restoring its remembered offset (the top the first time it is shown).</summary>
    private void Apply()
    {
        // Must run before _current changes, so the offset is stored under the module being left.
        SaveOffset();

        _current = _viewModel?.Selected?.Id;
        // If the selection changes again before the queued restore runs, the ids differ and the
        // stale restore is skipped.
        var id = _current;
        // After the page's own bindings run, so the stored position is not clipped to zero by a not-yet-laid-out document.
        Dispatcher.InvokeAsync(() =>
        {
            if (_current == id)
            {
                // With no selection the page goes to the top. An id seen for the first time also
                // gets 0.
                Scroller.RestoreOffset(id == null ? 0 : _offsets.GetValueOrDefault(id));
            }
        }, System.Windows.Threading.DispatcherPriority.Loaded);
    }

    private void OnViewModelChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(ModulePageViewModel.Selected))
        {
            Apply();
        }
    }

    private void OnUnloaded(object sender, RoutedEventArgs e)
    {
        // Saving here keeps the position across an unload and reload of the view.
        SaveOffset();
        if (_viewModel != null)
        {
            // Once detached, the view no longer reacts to selection changes of the old model.
            _viewModel.PropertyChanged -= OnViewModelChanged;
        }
        _viewModel = null;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        // DataContext is read once per load. A later change of it is picked up only on the next
        // Loaded.
        _viewModel = DataContext as ModulePageViewModel;
        if (_viewModel != null)
        {
            _viewModel.PropertyChanged += OnViewModelChanged;
            Apply();
        }
    }
}
