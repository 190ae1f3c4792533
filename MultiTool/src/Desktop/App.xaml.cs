/*
 * Runs the desktop app as a loop: each pass builds a fresh MainViewModel, shows a modal sign-in
 * window, then the main window, and disposes the view model before either going back to sign-in or
 * shutting down. One update listener follows whichever window is current, and a mandatory update
 * can abort the pass. Errors caught here or at the dispatcher are written to a log file and end
 * the process with exit code 1. The --test argument skips all of this.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using MultiTool.Desktop.Services;
using MultiTool.Desktop.ViewModels;

namespace MultiTool.Desktop;

public partial class App : Application
{
    /// <summary>
    /// Holds the current pass's view model so the dispatcher exception handler can abort it; it is
    /// null between passes.
    /// </summary>
    private MainViewModel? _main;

    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        DispatcherUnhandledException += OnDispatcherUnhandledException;
        try
        {
            if (e.Args.Contains("--test"))
            {
                new MainWindow(null).Show();
                return;
            }
            // Without this, closing the sign-in dialog would leave no open window and the app
            // would exit before the main window opens.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;
            bool returnToSignIn;
            do
            {
                returnToSignIn = false;
                MainViewModel main = (_main = new MainViewModel());
                try
                {
                    bool abort = false;
                    Window? window = null;
                    // The handler captures window, which is reassigned below, so it always owns
                    // its dialog from the window that is current. A mandatory update stops the
                    // view model and closes that window once the dialog returns.
                    main.Community.UpdateAvailable += delegate (Models.WorkerEvent workerEvent)
                    {
                        if (window?.IsVisible == true)
                        {
                            if (workerEvent.Mandatory)
                            {
                                abort = true;
                                main.StopAsync();
                            }
                            new UpdateWindow(workerEvent, null) { Owner = window }.ShowDialog();
                            if (abort && window.IsVisible)
                            {
                                window.Close();
                            }
                        }
                    };
                    // The sign-in succeeds only if initialization connects and no mandatory update
                    // has set abort during the check.
                    SignInWindow signIn = new SignInWindow(new SignInViewModel(main.License, async delegate
                    {
                        await main.InitializeAsync();
                        if (main.Connected)
                        {
                            await main.Community.CheckAsync(false);
                        }
                        return main.Connected && !abort;
                    }), true);
                    window = signIn;
                    MainWindow = signIn;
                    // Inside a do-while, continue jumps to the condition; returnToSignIn is still
                    // false there, so the loop ends after finally disposes.
                    if (signIn.ShowDialog() != true || abort)
                    {
                        continue;
                    }
                    MainWindow mainWindow = new MainWindow(main);
                    window = mainWindow;
                    DispatcherTimer timer = new DispatcherTimer
                    {
                        Interval = TimeSpan.FromHours(1.0)
                    };
                    // Repeats the update check hourly while the main window is open.
                    timer.Tick += async delegate
                    {
                        if (main.Connected && !abort)
                        {
                            await main.Community.CheckAsync(false);
                        }
                    };

                    mainWindow.Closed += delegate
                    {
                        timer.Stop();
                    };
                    timer.Start();

                    // Running continuations asynchronously keeps the rest of this method from
                    // running inside the Closed event handler.
                    TaskCompletionSource completion = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                    mainWindow.Closed += delegate
                    {
                        completion.TrySetResult();
                    };
                    MainWindow = mainWindow;
                    mainWindow.Show();
                    await completion.Task;
                    // A mandatory update overrides the window's request to go back to sign-in.
                    returnToSignIn = mainWindow.ReturnToSignIn && !abort;
                }
                finally
                {
                    // Runs on every exit from the pass, including continue and exceptions.
                    await main.DisposeAsync();
                    _main = null;
                }
            }
            while (returnToSignIn);
            Shutdown();
        }
        catch (Exception ex)
        {
            ShowError(ex);
            Shutdown(1);
        }
    }

    private void OnDispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
    {
        _main?.Abort();
        (MainWindow?.DataContext as MainViewModel)?.Abort();
        ShowError(e.Exception);
        // Marking the exception handled prevents WPF's default crash handling, and the explicit
        // shutdown then exits with code 1.
        e.Handled = true;
        Shutdown(1);
    }

    private static void ShowError(Exception exception)
    {
        string path = Path.Combine(SettingsService.DataDirectory, "log");
        try
        {
            Directory.CreateDirectory(SettingsService.DataDirectory);
            // Each crash overwrites the previous log. An IOException is ignored so that the
            // message box is still shown.
            File.WriteAllText(path, exception.ToString());
        }
        catch (IOException)
        {
        }
        if (!Environment.GetCommandLineArgs().Contains("--test"))
        {
            MessageBox.Show("MultiTool crashed:\n\n" + exception.Message + "\n\nDetails were written to\n" + path, "Crash", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
    }
}
