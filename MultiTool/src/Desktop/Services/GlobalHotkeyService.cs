using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace MultiTool.Desktop.Services;

/// <summary>User-specified Win32 hotkeys owned by the WPF window for the application lifetime.</summary>
public sealed class GlobalHotkeyService : IDisposable
{
    private const int WmHotkey = 0x0312;
    private const uint Alt = 0x0001, Control = 0x0002, Shift = 0x0004, Win = 0x0008, NoRepeat = 0x4000;
    private const int StartId = 0x4711, StopId = 0x4712;

    private readonly WindowInteropHelper _helper;
    private HwndSource? _source;
    private Action? _start, _stop;

    public GlobalHotkeyService(Window window) => _helper = new WindowInteropHelper(window);
    public string? LastError { get; private set; }

    /// <summary>
    /// Registration needs a native handle, so this fails until the window has been created.
    /// </summary>
    public bool Configure(string startSpec, string stopSpec, Action startCallback, Action stopCallback)
    {
        if (_helper.Handle == IntPtr.Zero) { LastError = "The main window has not been created yet."; return false; }
        // The hook is added once and reused on later calls.
        if (_source is null)
        {
            _source = HwndSource.FromHwnd(_helper.Handle);
            _source?.AddHook(WndProc);
        }
        // Old chords are freed first, so if the new ones fail, no hotkey stays registered.
        Unregister();
        try
        {
            var start = Parse(startSpec);
            var stop = Parse(stopSpec);
            if (start.Modifiers == stop.Modifiers && start.Key == stop.Key) throw new FormatException("Start and stop hotkeys must be different.");
            // NoRepeat makes a held chord fire once instead of repeating.
            if (!RegisterHotKey(_helper.Handle, StartId, start.Modifiers | NoRepeat, start.Key))
                throw new Win32Exception(Marshal.GetLastWin32Error(), $"Start hotkey is unavailable: {startSpec}");
            if (!RegisterHotKey(_helper.Handle, StopId, stop.Modifiers | NoRepeat, stop.Key))
            {
                // Frees the start hotkey so a failed pair never leaves only one of them
                // registered.
                Unregister();
                throw new Win32Exception(Marshal.GetLastWin32Error(), $"Stop hotkey is unavailable: {stopSpec}");
            }
            // Callbacks are replaced only after both registrations succeed.
            _start = startCallback; _stop = stopCallback; LastError = null;
            return true;
        }
        catch (Exception ex) when (ex is FormatException or Win32Exception)
        {
            LastError = ex.Message; return false;
        }
    }

    private IntPtr WndProc(IntPtr hwnd, int message, IntPtr wParam, IntPtr lParam, ref bool handled)
    {
        if (message == WmHotkey)
        {
            if (wParam.ToInt32() == StartId) _start?.Invoke();
            if (wParam.ToInt32() == StopId) _stop?.Invoke();
            // Only the hotkey message is marked handled; all other messages pass through.
            handled = true;
        }
        return IntPtr.Zero;
    }

    private void Unregister()
    {
        if (_helper.Handle == IntPtr.Zero) return;
        UnregisterHotKey(_helper.Handle, StartId);
        UnregisterHotKey(_helper.Handle, StopId);
    }

    private static (uint Modifiers, uint Key) Parse(string raw)
    {
        // Case and order do not matter: "Shift+Ctrl+F5" gives Control|Shift (0x0006) and key 0x74.
        // A repeated modifier changes nothing.
        var parts = raw.Replace("❖", "win", StringComparison.Ordinal).ToLowerInvariant().Split('+', StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) throw new FormatException("A key is required.");
        uint modifiers = 0, vk = 0;
        foreach (var part in parts)
        {
            switch (part)
            {
                case "ctrl": case "control": modifiers |= Control; break;
                case "alt": modifiers |= Alt; break;
                case "shift": modifiers |= Shift; break;
                case "win": modifiers |= Win; break;
                default:
                    if (vk != 0) throw new FormatException("A hotkey can contain only one non-modifier key.");
                    // Letters map to their uppercase character code and digits to their own. The
                    // letter arm comes first, so a bare "f" is the letter F. F-keys run from F1 =
                    // 0x70 to F24 = 0x87, and "f0" or "f25" throw.
                    vk = part switch
                    {
                        "space" => 0x20,
                        "enter" => 0x0D,
                        { Length: 1 } c when c[0] is >= 'a' and <= 'z' => char.ToUpperInvariant(c[0]),
                        { Length: 1 } d when d[0] is >= '0' and <= '9' => d[0],
                        var f when f.StartsWith('f') && int.TryParse(f[1..], out var n) && n is >= 1 and <= 24 => 0x70u + (uint)(n - 1),
                        var f => throw new FormatException($"Unsupported key '{f}'. Use Ctrl, Alt, Shift, or Win with a letter, number, F-key, Space, or Enter.")
                    };
                    break;
            }
        }
        // Modifiers alone, such as "ctrl+alt", are rejected.
        if (vk == 0) throw new FormatException("A key other than a modifier is required.");
        return (modifiers, vk);
    }

    public void Dispose()
    {
        // Hotkeys are unregistered only if Configure installed the hook.
        if (_source is not null)
        {
            _source.RemoveHook(WndProc);
            Unregister();
        }
        _source = null;
    }

    [DllImport("user32.dll", SetLastError = true)] private static extern bool RegisterHotKey(nint hwnd, int id, uint modifiers, uint key);
    [DllImport("user32.dll", SetLastError = true)] private static extern bool UnregisterHotKey(nint hwnd, int id);
}
