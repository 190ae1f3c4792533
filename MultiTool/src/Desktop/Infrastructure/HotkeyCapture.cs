/*
 * Records a key chord typed into a TextBox as text such as "Ctrl+Shift+1" and pushes it to the
 * bound source at once. Setting the attached Enabled property hooks PreviewKeyDown. Each key press
 * then swallows the event, reads the modifiers held at that moment and overwrites the text.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace MultiTool.Desktop.Infrastructure;

/// <summary>Attached behaviour that turns a TextBox into a read-only hotkey recorder.
/// While Alt is held KeyEventArgs.Key is Key.System, so the real key is read from
/// SystemKey instead. Top-row digits are written as plain numbers, e.g. Ctrl+D1 -> "Ctrl+1".</summary>
public static class HotkeyCapture
{
    public static readonly DependencyProperty EnabledProperty =
        DependencyProperty.RegisterAttached(
            "Enabled",
            typeof(bool),
            typeof(HotkeyCapture),
            new PropertyMetadata(false, OnEnabledChanged));

    public static bool GetEnabled(DependencyObject o) => (bool)o.GetValue(EnabledProperty);
    public static void SetEnabled(DependencyObject o, bool value) => o.SetValue(EnabledProperty, value);

    private static void OnEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not TextBox box) return;
        // Read-only stops normal typing from editing the text, while PreviewKeyDown still fires.
        box.IsReadOnly = true;
        if ((bool)e.NewValue)
            box.PreviewKeyDown += OnPreviewKeyDown;
        else
            box.PreviewKeyDown -= OnPreviewKeyDown;
    }

    private static void OnPreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Tab and Escape are left unhandled, so focus navigation and default Escape handling keep
        // working.
        if (e.Key is Key.Tab or Key.Escape) return;
        e.Handled = true;
        var key = e.Key == Key.System ? e.SystemKey : e.Key;
        // A modifier pressed alone is swallowed but leaves the text unchanged, so holding Ctrl
        // waits for the main key.
        if (key is Key.LWin or Key.RWin or >= Key.LeftShift and <= Key.RightAlt) return;
        // D0–D9 become digits by offset, for example D7 − D0 = 7. Enter is named explicitly
        // because it shares its value with Key.Return.
        string keyName = key switch
        {
            >= Key.D0 and <= Key.D9 => (key - Key.D0).ToString(),
            Key.Enter => "Enter",
            _ => key.ToString(),
        };
        var modifiers = Keyboard.Modifiers;
        var parts = new List<string>();
        // Names always come out in the order Ctrl, Alt, Shift, Win, whatever order the keys were
        // pressed in.
        if (modifiers.HasFlag(ModifierKeys.Control)) parts.Add("Ctrl");
        if (modifiers.HasFlag(ModifierKeys.Alt)) parts.Add("Alt");
        if (modifiers.HasFlag(ModifierKeys.Shift)) parts.Add("Shift");
        if (modifiers.HasFlag(ModifierKeys.Windows)) parts.Add("Win");
        parts.Add(keyName);
        var textBox = (TextBox)sender;
        textBox.Text = string.Join('+', parts);
        // UpdateSource pushes the value now instead of waiting for the binding's trigger, which
        // defaults to lost focus for TextBox.Text.
        textBox.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
    }
}
