// Stand-in for the GCM push plug-in (device service not available here): registering calls back with a generated token.
using System;

public static class GCM
{
    static Action<string> registered;

    public static void Initialize() { }
    public static void SetRegisteredCallback(Action<string> callback) { registered = callback; }
    public static void SetUnregisteredCallback(Action<string> callback) { }
    public static void SetErrorCallback(Action<string> callback) { }

    /// <summary>Answers on a later frame, as the device service would.</summary>
    public static void Register(string[] senderIds)
    {
        var callback = registered;
        UnityEngine.Frames.Post(() => callback?.Invoke("gcm-" + Guid.NewGuid().ToString("N")));
    }
}
