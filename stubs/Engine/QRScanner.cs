// Stand-in for the native QR-scanner plug-in (device camera not available here): the Player or a test gives the text it reads.
using System;

public static class QRScanner
{
    static Action<string> onMessage, onEvent;
    static bool open;

    public static void SetCallbacks(Action<string> message, Action<string> evt) { onMessage = message; onEvent = evt; }
    public static void Open(string label) { open = true; }
    public static void Release() { open = false; onMessage = onEvent = null; }

    /// <summary>The open scanner reads the text, then closes as the device's does; false when none is open.</summary>
    public static bool Read(string text)
    {
        if (!open) return false;
        open = false;
        onMessage?.Invoke(text);
        onEvent?.Invoke("EVENT_CLOSED");
        return true;
    }
}
