using System.Runtime.InteropServices;

namespace MultiTool.Desktop.Services;

public static class EmergencyInput
{
    /// <summary>
    /// Sends one event per listed key and one mouse event, without checking what is currently held.
    /// </summary>
    public static void Release()
    {
        byte[] keys = [0x57, 0x41, 0x53, 0x44, 0x45, 0x46, 0x20, 0x10, 0x11, 0x12, 0x26, 0x28, 0x25, 0x27];
        foreach (var key in keys) keybd_event(key, 0, 2, UIntPtr.Zero);
        mouse_event(0x14, 0, 0, 0, UIntPtr.Zero);
    }

    [DllImport("user32.dll")] private static extern void keybd_event(byte key, byte scan, uint flags, nuint extra);
    [DllImport("user32.dll")] private static extern void mouse_event(uint flags, uint x, uint y, uint data, nuint extra);
}
