using System;
using System.Windows;
using MultiTool.Desktop.ViewModels;

namespace MultiTool.Desktop;

/// <summary>Modal window hosting the email sign-in form.</summary>
public partial class SignInWindow : Window
{
    private readonly SignInViewModel _model;
    private readonly bool _initialize;

    /// <param name="model">View model of the sign-in form.</param>
    /// <param name="initialize">
    /// <see langword="false"/> when the caller supplies an already initialized model itself.
    /// </param>
    public SignInWindow(SignInViewModel model, bool initialize = true)
    {
        // Stored before InitializeComponent so the flag is already set by the time Loaded fires.
        _initialize = initialize;
        InitializeComponent();
        DataContext = _model = model;
        // Never taller/wider than the monitor's usable area, and the minimums follow suit.
        Width = Math.Min(Width, SystemParameters.WorkArea.Width);
        Height = Math.Min(Height, SystemParameters.WorkArea.Height);
        // WPF lets MinWidth win over Width, so the minimums must drop with the clamped size, or
        // the clamp above would be undone.
        MinWidth = Math.Min(MinWidth, Width);
        MinHeight = Math.Min(MinHeight, Height);
        _model.Authenticated += OnAuthenticated;
        Loaded += RunInitializeAsync;
        Closed += OnClosed;
    }

    /// <summary>Focuses the address field, then initializes the model unless the caller already did.</summary>
    private async void RunInitializeAsync(object? sender, RoutedEventArgs e)
    {
        // Focus comes before the await, so the address can be typed while the model initializes.
        EmailBox.Focus();
        if (_initialize)
        {
            await _model.InitializeAsync();
        }
    }

    /// <summary>
    /// Setting DialogResult closes the window and so runs OnClosed. It is only valid when the
    /// window was opened with ShowDialog.
    /// </summary>
    private void OnAuthenticated() => DialogResult = true;

    /// <summary>Minimizes the dialog.</summary>
    private void OnIconClick(object sender, RoutedEventArgs e) => WindowState = WindowState.Minimized;

    private void CloseClick(object sender, RoutedEventArgs e) => Close();

    /// <summary>Detaches from the model and disposes it. Also covers the title bar's close button.</summary>
    private void OnClosed(object? sender, EventArgs e)
    {
        _model.Authenticated -= OnAuthenticated;
        // The window owns the model from here on, so the same model cannot back a second window.
        _model.Dispose();
    }
}
