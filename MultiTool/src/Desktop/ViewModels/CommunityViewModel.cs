/*
 * Checks for updates and opens fixed external links. CheckAsync sends a request tagged with a new
 * id and waits up to 12 seconds for Handle to receive the matching reply. Handle writes the
 * status, changelog and download URL. CheckAsync then decides whether to raise UpdateAvailable. A
 * set of already-announced version keys suppresses repeat announcements on automatic checks.
 */
using System.Diagnostics;
using MultiTool.Desktop.Infrastructure;
using MultiTool.Desktop.Models;

namespace MultiTool.Desktop.ViewModels;

public sealed class CommunityViewModel : ObservableObject
{
    private readonly Func<object, Task> _send;
    /// <summary>
    /// Keys made from version plus mandatory flag that have already raised UpdateAvailable.
    /// </summary>
    private readonly HashSet<string> _notified = new();
    private readonly RelayCommand _openTelegram;
    private readonly RelayCommand _openStore;
    private readonly RelayCommand _check;
    private readonly RelayCommand _download;
    private string _version = ga.ii.z();
    private string _status = ga.ii.DJ();
    private string _url = ga.ii.z();
    private string _changes = ga.ii.z();
    private bool _busy;
    private string? _requestId;
    private TaskCompletionSource<WorkerEvent>? _response;
    private Action<WorkerEvent>? _updateAvailable;
    public event Action<WorkerEvent>? UpdateAvailable { add => _updateAvailable += value; remove => _updateAvailable -= value; }
    public CommunityViewModel(Func<object, Task> send) { _send = send; _openTelegram = new(_ => Open(ga.ii.Dn())); _openStore = new(_ => Open(ga.ii.DO())); _check = new(async _ => await CheckAsync(true), _ => !_busy); _download = new(_ => Open(_url), _ => !string.IsNullOrEmpty(_url)); }
    public RelayCommand OpenTelegramCommand => _openTelegram;
    public RelayCommand OpenStoreCommand => _openStore;
    public RelayCommand CheckCommand => _check;
    public RelayCommand DownloadCommand => _download;
    public string Version { get => _version; set => SetProperty(ref _version, value); }
    public string ShellVersion => ga.ii.DK() + typeof(CommunityViewModel).Assembly.GetName().Version?.ToString(3);
    public string Status { get => _status; private set => SetProperty(ref _status, value); }
    public string Changes { get => _changes; private set => SetProperty(ref _changes, value); }
    public bool Busy { get => _busy; private set { SetProperty(ref _busy, value); _check.RaiseCanExecuteChanged(); } }
    private void Open(string? destination)
    {
        // Opens only absolute https URIs with no user info; anything else is silently ignored.
        if (!Uri.TryCreate(destination, UriKind.Absolute, out var uri) || uri.Scheme != Uri.UriSchemeHttps || uri.UserInfo.Length != 0) return;
        try { _ = Process.Start(new ProcessStartInfo(destination!) { UseShellExecute = true }); }
        catch (Exception ex) { Status = ex.Message; }
    }
    public void Handle(WorkerEvent e)
    {
        // A reply arriving after the check ended finds _response null and is dropped.
        if (_response is null || e.RequestId != _requestId) return;
        // The download URL is kept only for the same state that CheckAsync treats as an available
        // update, so DownloadCommand is disabled otherwise.
        _response.TrySetResult(e); Status = (e.Mandatory ? ga.ii.DM() : ga.ii.z()) + e.Message; Changes = e.Changelog ?? ga.ii.z(); _url = e.State == ga.ii.Dm() ? e.Url ?? ga.ii.z() : ga.ii.z(); DownloadCommand.RaiseCanExecuteChanged();
    }
    /// <summary>
    /// Faults the pending wait so CheckAsync reports failure at once instead of waiting out the
    /// timeout.
    /// </summary>
    public void Disconnect() => _response?.TrySetException(new IOException(ga.ii.DN()));
    public async Task CheckAsync(bool manual = false)
    {
        if (_busy) return;
        Busy = true; Status = ga.ii.GE(); _response = new(TaskCreationOptions.RunContinuationsAsynchronously);
        _requestId = Guid.NewGuid().ToString(ga.ii.i());
        try
        {
            await _send(new { type = ga.ii.Ge(), request_id = _requestId });
            var e = await _response.Task.WaitAsync(TimeSpan.FromSeconds(12));
            // The Add runs first, so the key is recorded even on manual or mandatory checks. A
            // first automatic check finding a non-mandatory version fires once. A later automatic
            // check with the same key does not, but a manual check fires again.
            if (e.State == ga.ii.Dm() && !string.IsNullOrWhiteSpace(e.Version) && (_notified.Add(e.Version + ga.ii.GF() + e.Mandatory) || manual || e.Mandatory)) _updateAvailable?.Invoke(e);
        }
        catch (Exception) { Status = ga.ii.Gf(); }
        finally { Busy = false; _response = null; _requestId = null; }
    }
}
