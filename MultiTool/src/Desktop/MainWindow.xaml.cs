/*
 * Hosts the main view model in a window and runs its lifecycle. On load it either connects the
 * model, registers global start and stop hotkeys and honours the launch-minimized setting, or,
 * when started with a screenshot argument, puts the model into a state described by further
 * command-line arguments, renders the window to a PNG and closes. Hotkeys are registered again
 * whenever the model reports a change, and a cached configuration string skips registrations that
 * would change nothing. Sign-out and lost access both disable the window, drop the hotkeys and
 * stop the model before closing with ReturnToSignIn set, though sign-out closes only when the
 * license call succeeds. The first close is cancelled so the model can be disposed asynchronously,
 * and the window then closes itself again through the dispatcher.
 */
using MultiTool.Desktop.Models;
using MultiTool.Desktop.Services;
using MultiTool.Desktop.ViewModels;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace MultiTool.Desktop
{
    public partial class MainWindow : Window
    {
        private readonly MainViewModel model;
        private GlobalHotkeyService hotkeys;
        /// <summary>
        /// Set only after disposal has finished, so the second Close passes through
        /// WhenWindowClosing without being cancelled.
        /// </summary>
        private bool closing;
        /// <summary>
        /// Set when the first close begins; the async sign-out and hotkey paths check it after each
        /// await, so they neither enable the window again nor register hotkeys during disposal.
        /// </summary>
        private bool stopping;
        /// <summary>
        /// Start and stop hotkeys joined by a newline, as last registered successfully; null forces
        /// the next ApplyHotkeys call to register again.
        /// </summary>
        private string hotkeyConfiguration;

        /// <summary>
        /// True only when sign-out succeeded or access was lost, which tells those closes apart
        /// from an ordinary one.
        /// </summary>
        public bool ReturnToSignIn { get; private set; }

        public MainWindow(MainViewModel model = null)
        {
            // A screenshot run gets a fresh WebView2 user data folder named by a new GUID, set
            // before InitializeComponent builds the content.
            if (Environment.GetCommandLineArgs().Contains("--capture-screenshot"))
            {
                Environment.SetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER", Path.Combine(AppContext.BaseDirectory, "automation-webview-profile", Guid.NewGuid().ToString("N")));
            }
            this.model = model ?? new();
            InitializeComponent();
            DataContext = this.model;
            // Clamps the XAML sizes and minimums to the work area; for example, a MinWidth of 1200
            // on a 1024-wide work area becomes 1024.
            Width = Math.Min(Width, SystemParameters.WorkArea.Width);
            Height = Math.Min(Height, SystemParameters.WorkArea.Height);
            MinWidth = Math.Min(MinWidth, SystemParameters.WorkArea.Width);
            MinHeight = Math.Min(MinHeight, SystemParameters.WorkArea.Height);
            Loaded += WhenWindowLoaded;
            Closing += WhenWindowClosing;
            this.model.HotkeysChanged += ApplyHotkeys;
            this.model.License.SignOutRequested += SignOutAsync;
            this.model.AccessLost += ReturnToSignInAsync;
        }

        private async void WhenWindowLoaded(object sender, RoutedEventArgs e)
        {
            string[] arguments = Environment.GetCommandLineArgs();
            string capture = Argument(arguments, "--capture-screenshot");
            if (capture is null)
            {
                // A model passed in may already be connected, so initialization runs only when
                // needed.
                if (!model.Connected) await model.InitializeAsync();
                ApplyHotkeys();
                if (model.Settings.LaunchMinimized) WindowState = WindowState.Minimized;
                return;
            }
            // The capture path skips initialization and hotkeys, and each setting below is applied
            // only when its argument is present.
            if (double.TryParse(Argument(arguments, "--window-width"), out double captureWidth)) Width = captureWidth;
            if (double.TryParse(Argument(arguments, "--window-height"), out double captureHeight)) Height = captureHeight;
            string reward = Argument(arguments, "--claim-reward");
            if (reward is not null) model.SelectGameCommand.Execute(reward);
            string captureModule = Argument(arguments, "--module");
            // First throws InvalidOperationException when no module has the given id.
            if (captureModule is not null) model.SelectedModule = model.ModulePage.Modules.First(module => module.Id == captureModule);
            string capturePage = Argument(arguments, "--page");
            if (capturePage is not null) model.Page = capturePage;
            string captureTheme = Argument(arguments, "--theme");
            // "dark" maps to Dark, and any other value maps to Light.
            if (captureTheme is not null) model.Settings.Theme = captureTheme == "dark" ? "Dark" : "Light";
            string captureSurface = Argument(arguments, "--background");
            // An unrecognised background value falls back to Solid.
            if (captureSurface is not null) model.Settings.BackgroundStyle = captureSurface == "liquid-glass" ? "Glass" : captureSurface == "light-mica" ? "Mica" : captureSurface == "animated" ? "Animated" : captureSurface == "classic-hover" ? "HoverColour" : "Solid";
            if (Argument(arguments, "--option-state") == "enabled" && model.SelectedModule is { } active)
            {
                if (active.IsMine) active.Fields.First(field => field.Key == "ResumeLastSite").BoolValue = true;
                if (active.IsThief || active.IsHunt) active.Fields.First(field => field.Key == "SendAlert").TextValue = active.IsThief ? "Any Boats, Cars" : "Active";
                if (active.IsThief)
                {
                    SettingField exotics = active.Fields.First(field => field.Key == "Protection");
                    exotics.TextValue = exotics.Options.First(option => option.Contains("50 Vinewood Boulevard", StringComparison.OrdinalIgnoreCase));
                    model.ModulePage.VehicleSearch = "50 Vinewood Boulevard";
                }
            }
            if (Argument(arguments, "--robot") is { } robotState)
            {
                if (robotState == "populated") model.Notice = "Start is complete. Choose the resume site in Website.";
                if (robotState == "search") model.SearchText = "Vehicle";
                if (robotState == "running")
                {
                    // Begin returns the session id that the state event must carry; the first
                    // module is used when none is selected.
                    string sid = model.Session.Begin(model.SelectedModule ?? model.ModulePage.Modules[0], true);
                    model.Session.Handle(new WorkerEvent { Type = "state", State = "running", SessionId = sid });
                }
                // Adds 500 entries, numbered 1 to 500.
                if (robotState == "recent") for (int entry = 0; entry < 500; entry++) model.Activity.Add("Info", "History entry " + (entry + 1), false);
                if (robotState == "reconnect") model.License.Handle(new WorkerEvent { Type = "owner", State = "Connecting again", Message = "Connection lost. Reconnecting." });
                if (robotState == "purchases" && model.SelectedModule is { IsReseller: true } reseller)
                {
                    foreach (string item in model.ModulePage.ItemNames.Take(2)) reseller.Targets.Add(new PurchaseTarget { Name = item, Price = "Next to Active Locations", Quantity = "10" });
                    reseller.Fields.First(field => field.Key == "PurchaseShopLocation").TextValue = "Active";
                }
            }
            // Awaiting an empty callback at ApplicationIdle priority lets pending binding, layout
            // and render work run before expanders are opened, the view is scrolled and the bitmap
            // is taken.
            await Dispatcher.InvokeAsync(() => { }, System.Windows.Threading.DispatcherPriority.ApplicationIdle);
            if (Argument(arguments, "--robot") == "metadata") ShowOption(this);
            // Parsed with the invariant culture, so "1.5" is read the same under any locale;
            // UpdateLayout runs first so the scroll viewers have their extent.
            if (double.TryParse(Argument(arguments, "--module-scroll"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double moduleScroll))
            {
                UpdateLayout();
                ScrollModuleView(this, moduleScroll);
            }
            await Task.Delay(180);
            // The scale is clamped to 0.5–3, so 5 becomes 3, and a missing or unparsable value
            // gives 1.
            Capture(capture, double.TryParse(Argument(arguments, "--scale"), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double scale) ? Math.Clamp(scale, .5d, 3d) : 1);
            Close();
        }

        private static string Argument(string[] arguments, string name)
        {
            // Returns the token after the first occurrence of name, or null when the name is
            // absent or last; for example, ["app", "--page", "Home"] gives "Home".
            int index = Array.IndexOf(arguments, name);
            return index >= 0 && index + 1 < arguments.Length ? arguments[index + 1] : null;
        }

        private void Capture(string path, double scale)
        {
            UpdateLayout();
            // The pixel size is the ceiling of the actual size times the scale, and the DPI is 96
            // times the scale; 1000.4 wide at scale 1.5 gives 1501 pixels at 144 DPI.
            RenderTargetBitmap bitmap = new((int)Math.Ceiling(ActualWidth * scale), (int)Math.Ceiling(ActualHeight * scale), 96 * scale, 96 * scale, PixelFormats.Pbgra32);
            bitmap.Render(this);
            // Creates the parent folder of the full path first; File.Create then overwrites any
            // existing file.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path))!);
            PngBitmapEncoder encoder = new();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            using FileStream stream = File.Create(path);
            encoder.Save(stream);
        }

        private static void ShowOption(DependencyObject element)
        {
            if (element is System.Windows.Controls.Expander expander) expander.IsExpanded = true;
            // Recurses through the whole visual tree, expanding every Expander it meets.
            for (int position = 0; position < VisualTreeHelper.GetChildrenCount(element); position++) ShowOption(VisualTreeHelper.GetChild(element, position));
        }

        private static void ScrollModuleView(DependencyObject element, double offset)
        {
            // Each branch stops at its first matching scroll viewer, but sibling branches are
            // still searched, so viewers with either name receive the offset.
            if (element is Infrastructure.SmoothScrollViewer { Name: "ModuleScroll" or "WorkspaceScroll" } scrollView) { scrollView.RestoreOffset(offset); return; }
            for (int position = 0; position < VisualTreeHelper.GetChildrenCount(element); position++) ScrollModuleView(VisualTreeHelper.GetChild(element, position), offset);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            // Only Ctrl alone, with no Shift or Alt, plus K acts; as a preview event this runs
            // before the focused control sees the key.
            if (Keyboard.Modifiers != ModifierKeys.Control) return;
            System.Windows.Controls.TextBox search = e.Key == Key.K ? FindTextBox(this, "ModuleSearch") : null;
            if (search is null) return;
            search.Focus();
            search.SelectAll();
            e.Handled = true;
        }

        private static System.Windows.Controls.TextBox FindTextBox(DependencyObject element, string name)
        {
            // Depth-first search where the first match wins.
            if (element is System.Windows.Controls.TextBox box && box.Name == name) return box;
            for (int position = 0; position < VisualTreeHelper.GetChildrenCount(element); position++)
            {
                System.Windows.Controls.TextBox found = FindTextBox(VisualTreeHelper.GetChild(element, position), name);
                if (found is not null) return found;
            }
            return null;
        }

        private void Minimize(object s, RoutedEventArgs e) => WindowState = WindowState.Minimized;
        private void Maximize(object s, RoutedEventArgs e) => WindowState = WindowState == WindowState.Maximized ? WindowState.Normal : WindowState.Maximized;
        private void Close(object s, RoutedEventArgs e) => Close();

        private async void SignOutAsync()
        {
            // The IsEnabled check also stops a second sign-out or return while one is already in
            // progress.
            if (stopping || !IsEnabled) return;
            IsEnabled = false;
            // Dropping the hotkeys and resetting the configuration makes the finally block's
            // ApplyHotkeys register them afresh.
            hotkeys?.Dispose();
            hotkeys = null;
            hotkeyConfiguration = null;
            try
            {
                // Connects first so StopAsync and sign-out run against an initialized model.
                if (!model.Connected) await model.InitializeAsync();
                await model.StopAsync();
                // If a close began during the await, returns without touching the window; the
                // finally block skips too.
                if (stopping) return;
                bool signedOut = await model.License.SignOutAsync();
                if (stopping) return;
                if (signedOut)
                {
                    ReturnToSignIn = true;
                    Close();
                }
                else model.Notice = "Sign out failed. " + model.License.Detail;
            }
            finally
            {
                // After a successful Close, stopping is already true, because the Closing handler
                // sets it before its first await, so the window is not enabled again.
                if (!stopping)
                {
                    IsEnabled = true;
                    ApplyHotkeys();
                }
            }
        }

        private async void ReturnToSignInAsync()
        {
            if (stopping || !IsEnabled) return;
            IsEnabled = false;
            hotkeys?.Dispose();
            hotkeys = null;
            hotkeyConfiguration = null;
            // Set before stopping, so the close still counts as a return even if StopAsync throws.
            ReturnToSignIn = true;
            try
            {
                await model.StopAsync();
            }
            finally
            {
                if (!stopping) Close();
            }
        }

        private void ApplyHotkeys()
        {
            // Once disposal has begun, no new hotkeys are registered.
            if (stopping) return;
            // Joining both keys lets a single comparison detect a change in either.
            string configuration = model.Settings.StartHotkey + "\n" + model.Settings.StopHotkey;
            if (configuration == hotkeyConfiguration) return;
            // The service is created on first use and reused for every later configuration.
            hotkeys ??= new(this);
            if (hotkeys.Configure(model.Settings.StartHotkey, model.Settings.StopHotkey, StartFromHotkey, StopFromHotkey)) hotkeyConfiguration = configuration;
            else
            {
                // A failed registration clears the cache so the next call tries again.
                hotkeyConfiguration = null;
                model.ReportHotkey(hotkeys.LastError ?? "Hotkey couldn't be registered.");
            }
        }

        /// <summary>
        /// Hotkey callbacks are marshalled to the UI dispatcher, and the returned operation is not
        /// awaited.
        /// </summary>
        private void StartFromHotkey() => Dispatcher.InvokeAsync(async () => await model.StartAsync());

        private void StopFromHotkey() => Dispatcher.InvokeAsync(async () => await model.StopAsync());

        private async void WhenWindowClosing(object sender, CancelEventArgs e)
        {
            if (closing) return;
            // The first close is always cancelled; only after closing is set does the handler let
            // a close through.
            e.Cancel = true;
            // Further close requests during disposal are cancelled and ignored.
            if (stopping) return;
            stopping = true; IsEnabled = false;
            hotkeys?.Dispose();
            // Unsubscribes so sign-out and access loss can't start during disposal; HotkeysChanged
            // stays subscribed, but ApplyHotkeys returns once stopping is set.
            model.License.SignOutRequested -= SignOutAsync;
            model.AccessLost -= ReturnToSignInAsync;
            try
            {
                await model.DisposeAsync();
            }
            finally
            {
                // Set in finally so the window still closes if DisposeAsync throws.
                closing = true;
                // Close is queued rather than called directly, so it runs after this handler has
                // returned, even when DisposeAsync completes synchronously.
                Dispatcher.BeginInvoke(new Action(Close));
            }
        }
    }
}
