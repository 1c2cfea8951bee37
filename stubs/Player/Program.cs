// Stand-in for the Unity player (engine not available here): starts the app's root ContextView in an empty scene,
// runs the frame loop, prints what the screen shows and feeds it taps, typing, drags, swipes, scans and waits from stdin.
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using strange.extensions.context.impl;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Networking;
using UnityEngine.UI;

static class Player
{
    const string Usage = "usage: Player [--server HOST:PORT] [--url URL] [--prefs FILE]";
    const string Commands = "commands: tap NAME · type NAME TEXT · drag NAME ONTO · swipe left|right · back · scan TARGET · qr TEXT · wait SECONDS · show · quit";
    static int urlsShown;

    static int Main(string[] args)
    {
        for (int i = 0; i < args.Length; i++)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            if (value == null || !new[] { "--server", "--url", "--prefs" }.Contains(args[i]))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            if (args[i] == "--server") HostMap.Set("stickeralbum.example", value);
            else if (args[i] == "--url") AndroidJavaClass.LaunchUrl = value;
            else PlayerPrefs.File = value;
            i++;
        }
        var rootType = RootType();
        if (rootType != null)
        {
            try { new GameObject("Main").AddComponent(rootType); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }
        Settle();
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line == "") continue;
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            if (line == "quit") break;
            try { Do(line); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
            Settle();
            Show();
        }
        return 0;
    }

    /// <summary>The app's root: Main.MainContextView, else the single ContextView the app declares.</summary>
    static Type RootType()
    {
        Type[] types;
        try { types = Assembly.Load("StickerAlbum").GetTypes(); }
        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
        var found = types.Where(t => typeof(ContextView).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(ContextView)).ToArray();
        var main = found.FirstOrDefault(t => t.FullName == "Main.MainContextView");
        if (main != null || found.Length == 1) return main ?? found[0];
        Console.Error.WriteLine(found.Length == 0 ? "error: the app has no root ContextView"
            : "error: several root ContextViews: " + string.Join(", ", found.Select(t => t.FullName)));
        return null;
    }

    static void Do(string line)
    {
        string rest = line;
        string command = Take(ref rest);
        switch (command)
        {
            case "tap":
                With(Unquote(rest), go => PointerInput.Click(go));
                break;
            case "type":
                string name = Take(ref rest), text = Unquote(rest);
                With(name, go =>
                {
                    var input = go.GetComponents<TMP_InputField>().FirstOrDefault();
                    if (input == null) { Console.WriteLine("not an input: " + name); return; }
                    input.text = text;
                    // Only onEndEdit is raised, right after the text is set, with no focus or
                    // deselect first; on a device the field is selected, typed into and left
                    // before Unity's field reports the end of editing.
                    input.onEndEdit.Invoke(input.text);
                });
                break;
            case "drag":
                string item = Take(ref rest), onto = Unquote(rest);
                With(item, from => With(onto, to => PointerInput.Drag(from, to)));
                break;
            case "swipe":
                if (rest != "left" && rest != "right") { Console.WriteLine("swipe left|right"); return; }
                // Swiping wants more than 5% of the width, starting right of centre for left and left of centre for right.
                float start = rest == "left" ? 810 : 270, end = rest == "left" ? 510 : 570;
                // A swipe is one Began touch and one Ended touch, a frame each, with no Moved
                // phase between, unlike the touch stream a device reports while a finger slides.
                Input.Touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(start, 960) } };
                Step();
                Input.Touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(end, 960) } };
                Step();
                Input.Touches = new Touch[0];
                break;
            case "back":
                // Nothing in src reads the Android back key (KeyCode.Escape).
                Console.WriteLine("back: nothing handles it");
                break;
            case "scan":
                if (!Vuforia.CameraFeed.See(Unquote(rest))) Console.WriteLine("scan: the camera is not scanning");
                break;
            case "qr":
                if (!QRScanner.Read(Unquote(rest))) Console.WriteLine("qr: no scanner open");
                break;
            case "wait":
                float seconds;
                if (float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) Frames.RunSeconds(seconds);
                else Console.WriteLine("wait SECONDS");
                break;
            case "show":
                break;
            default:
                Console.WriteLine("unknown command: " + command);
                Console.WriteLine(Commands);
                break;
        }
    }

    static void With(string name, Action<GameObject> act)
    {
        var go = Find(name);
        if (go == null) Console.WriteLine("no such object: " + name);
        else act(go);
    }

    /// <summary>The first active object, in hierarchy order, named name or whose path ends with "/" + name.</summary>
    static GameObject Find(string name)
    {
        foreach (var root in Frames.Roots)
        {
            var go = Find(root, root.name, name);
            if (go != null) return go;
        }
        return null;
    }

    static GameObject Find(GameObject go, string path, string name)
    {
        if (!go.activeInHierarchy) return null;
        if (go.name == name || path.EndsWith("/" + name)) return go;
        for (int i = 0; i < go.transform.childCount; i++)
        {
            var child = go.transform.GetChild(i).gameObject;
            var found = Find(child, path + "/" + child.name, name);
            if (found != null) return found;
        }
        return null;
    }

    static string Take(ref string rest)
    {
        rest = rest.TrimStart();
        int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) + 1 : rest.IndexOf(' ');
        if (end <= 0) end = rest.Length;
        string token = Unquote(rest.Substring(0, end));
        rest = rest.Substring(end).Trim();
        return token;
    }

    static string Unquote(string s)
    {
        s = s.Trim();
        return s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\"") ? s.Substring(1, s.Length - 2) : s;
    }

    static void Step()
    {
        try { Frames.Step(); }
        catch (Exception e) { UnityEngine.Debug.LogException(e); }
    }

    /// <summary>
    /// Runs frames until the screen has not changed for a simulated second with no web request in flight, for at
    /// most 30 simulated seconds. Requests complete on background threads, so frames are spaced while one is out.
    /// </summary>
    static void Settle()
    {
        string last = Render() + Application.OpenedUrls.Count;
        int still = 0;
        for (int frame = 0; frame < 30 / Frames.StepSeconds; frame++)
        {
            bool waiting = Volatile.Read(ref UnityWebRequest.InFlight) > 0;
            if (waiting) Thread.Sleep(20);
            Step();
            string now = Render() + Application.OpenedUrls.Count;
            if (now != last)
            {
                last = now;
                still = 0;
            }
            else if (++still >= 1 / Frames.StepSeconds && !waiting && Volatile.Read(ref UnityWebRequest.InFlight) == 0) return;
        }
    }

    static void Show()
    {
        Console.WriteLine("--- screen ---");
        Console.Write(Render());
        var urls = Application.OpenedUrls;
        if (urlsShown > urls.Count) urlsShown = 0;
        foreach (var url in urls.Skip(urlsShown)) Console.WriteLine("open url: " + url);
        urlsShown = urls.Count;
        NativeShare.Shared.ForEach(text => Console.WriteLine("share: " + text));
        NativeShare.Shared.Clear();
        Console.WriteLine("---");
    }

    static string Render()
    {
        var sb = new StringBuilder();
        foreach (var root in Frames.Roots) List(root, 0, 1f, sb);
        return sb.ToString();
    }

    /// <summary>Texts, buttons and inputs of the active objects; a CanvasGroup faded to nothing hides its part.</summary>
    static void List(GameObject go, int depth, float alpha, StringBuilder sb)
    {
        if (!go.activeInHierarchy) return;
        foreach (var g in go.GetComponents<CanvasGroup>())
            if (g.enabled) alpha = g.ignoreParentGroups ? g.alpha : alpha * g.alpha;
        if (alpha > 0)
        {
            string indent = new string(' ', 2 * depth);
            foreach (var t in go.GetComponents<TMP_Text>())
                if (t.enabled && !string.IsNullOrEmpty(t.text)) sb.Append(indent + go.name + ": \"" + t.text.Replace("\n", "\\n") + "\"\n");
            foreach (var b in go.GetComponents<Button>())
                if (b.enabled) sb.Append(indent + "[" + go.name + "]" + (b.IsInteractable() ? "" : " (disabled)") + "\n");
            foreach (var f in go.GetComponents<TMP_InputField>())
                if (f.enabled) sb.Append(indent + go.name + ": [" + f.text + "]\n");
        }
        for (int i = 0; i < go.transform.childCount; i++) List(go.transform.GetChild(i).gameObject, depth + 1, alpha, sb);
    }
}
