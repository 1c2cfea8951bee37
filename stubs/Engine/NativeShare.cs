// Stand-in for the native share-sheet plug-in (device share sheet not available here): keeps what is shared for the Player to print.
using System;
using System.Collections.Generic;

public static class NativeShare
{
    /// <summary>The texts shared and not yet printed; cleared by Frames.Reset.</summary>
    public static readonly List<string> Shared = new List<string>();

    static NativeShare()
    {
        UnityEngine.Frames.Resetting += () => Shared.Clear();
    }

    /// <summary>The sheet closes on a later frame, as the device's does.</summary>
    public static void Share(string text, Action done)
    {
        Shared.Add(text);
        UnityEngine.Frames.Post(done);
    }
}
