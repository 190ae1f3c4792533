using System.ComponentModel;
using System.Windows;
using MultiTool.Desktop.Infrastructure;

namespace MultiTool.Desktop.ViewModels;

/// <summary>Startup connection and license state.</summary>
public sealed class SignInViewModel : ObservableObject, IDisposable
{
    private string _status = Strings.ConnectingToServer;
    private readonly Func<Task<bool>> _connect;
    private bool _loading;
    private bool _disposed;
    private readonly LicenseViewModel _license;
    private bool _connected;
    public event Action? Authenticated;

    public SignInViewModel(LicenseViewModel license, Func<Task<bool>> connect)
    {
        _license = license;
        _connect = connect;
        RetryCommand = new RelayCommand(async _ => await InitializeAsync(), _ => !_loading && !License.Busy);
        License.PropertyChanged += OnLicenseChanged;
        License.AccessGranted += NotifyAuthenticated;
    }

    public LicenseViewModel License => _license;
    public RelayCommand RetryCommand { get; }

    public bool Connected
    {
        get => _connected;
        private set
        {
            SetProperty(ref _connected, value);
            OnPropertyChanged(nameof(Status));
        }
    }

    /// <summary>
    /// Once connected, the license text replaces the connection text.
    /// </summary>
    public string Status => Connected ? _license.Detail : _status;

    public async Task InitializeAsync()
    {
        // This guard matches RetryCommand's CanExecute: one attempt at a time, none after Dispose
        // and none while the license is busy.
        if (_loading || _disposed || License.Busy) return;
        _loading = true;
        // Connected is reset first so Status shows the connecting text, not a stale license
        // detail.
        Connected = false;
        _status = Strings.ConnectingToServer;
        OnPropertyChanged(nameof(Status));
        RetryCommand.RaiseCanExecuteChanged();
        try
        {
            var connected = await _connect();
            // If disposed during the wait, it stops here, and finally still clears _loading.
            if (_disposed) return;
            Connected = connected;
            // Connected: recheck a saved license so the user lands straight in.
            if (Connected) await License.CheckSavedAsync();
            else _status = Strings.ServerConnectionFailed;
        }
        catch (Exception)
        {
            _status = Strings.ServerConnectionError;
        }
        finally
        {
            _loading = false;
            OnPropertyChanged(nameof(Status));
            RetryCommand.RaiseCanExecuteChanged();
        }
    }

    private void NotifyAuthenticated()
    {
        // Access granted without a live connection, or after Dispose, is not reported.
        if (!_disposed && Connected) Authenticated?.Invoke();
    }

    private void OnLicenseChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(LicenseViewModel.Detail)) OnPropertyChanged(nameof(Status));
        if (e.PropertyName == nameof(LicenseViewModel.Busy)) RetryCommand.RaiseCanExecuteChanged();
    }

    public void Dispose()
    {
        _disposed = true;
        // Both handlers are unhooked so the license no longer calls into this instance.
        License.PropertyChanged -= OnLicenseChanged;
        License.AccessGranted -= NotifyAuthenticated;
    }
}
