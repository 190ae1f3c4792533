using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using MultiTool.Desktop.Models;

namespace MultiTool.Desktop;

/// <summary>Modal window announcing a newer release. Opening the download page is the only action offered — nothing is written to the machine, so the window talks about downloading, not installing.</summary>
public partial class UpdateWindow : Window
{
    /// <summary>Release download page, https-only. Stays <see langword="null"/> when the payload carries nothing usable; the button is disabled then and the window says why.</summary>
    private readonly Uri? _download;

    /// <summary>Opens the download page; left at <see langword="null"/> it defaults to the system browser.</summary>
    private readonly Action<Uri> _open;

    /// <param name="release">Release to announce.</param>
    public UpdateWindow(WorkerEvent release, Action<Uri>? open = null)
    {
        InitializeComponent();
        // Same bounds as SignInWindow: never taller or wider than the monitor's usable area.
        Width = Math.Min(Width, SystemParameters.WorkArea.Width);
        Height = Math.Min(Height, SystemParameters.WorkArea.Height);
        // UseShellExecute must be true for a URL to open in the default browser. Otherwise
        // Process.Start would try to run it as an executable.
        _open = open ?? (uri => Process.Start(new ProcessStartInfo(uri.AbsoluteUri) { UseShellExecute = true }));
        VersionText.Text = Strings.UpdateVersionPrefix + release.Version;
        // Mandatory releases switch the intro, the reason and the later button's label to their
        // mandatory or close wording.
        IntroText.Text = release.Mandatory ? Strings.UpdateMessageMandatory : Strings.UpdateMessage;
        ReasonText.Text = release.Mandatory ? Strings.UpdateReasonMandatory : Strings.UpdateReason;
        // A whitespace-only changelog counts as empty and gets the placeholder.
        ChangelogText.Text = string.IsNullOrWhiteSpace(release.Changelog) ? Strings.UpdateChangelogEmpty : release.Changelog.Trim();
        LaterButton.Content = release.Mandatory ? Strings.UpdateCloseLabel : Strings.UpdateLaterLabel;
        if (Uri.TryCreate(release.Url, UriKind.Absolute, out var parsed) && parsed.Scheme == Uri.UriSchemeHttps && parsed.UserInfo.Length == 0)
        {
            _download = parsed;
        }
        DownloadButton.IsEnabled = _download != null;
        if (_download == null)
        {
            ShowStatus(Strings.UpdateMissingDownload);
        }

        PreviewKeyDown += OnKeyDown;
    }

    /// <summary>Shows an outcome line under the release details.</summary>
    private void ShowStatus(string message)
    {
        StatusText.Text = message;
        StatusText.Visibility = Visibility.Visible;
    }

    private void DownloadClick(object sender, RoutedEventArgs e)
    {
        // DownloadButton is disabled in this state, so this check only guards a direct call.
        if (_download == null)
        {
            return;
        }
        try
        {
            _open(_download);
            // Close runs only after the open succeeds, so on failure the window stays up to show
            // the error.
            Close();
        }
        catch (Exception)
        {
            // The window surfaces it rather than crashing the whole app.
            ShowStatus(Strings.UpdateBrowserError);
        }
    }

    private void LaterClick(object sender, RoutedEventArgs e) => Close();

    /// <summary>Esc closes the window.</summary>
    private void OnKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key != Key.Escape)
        {
            return;
        }
        // PreviewKeyDown tunnels, so marking Esc handled keeps it from reaching the focused
        // control.
        e.Handled = true;
        Close();
    }
}
