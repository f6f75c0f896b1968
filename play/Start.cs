/*
 * Drives the game from typed lines of text. The constructor clears static engine and library
 * state, points PlayerPrefs at the given file, registers the scenes and loads Menu. Each Command
 * line then does one of the following: runs time forward (wait), calls a method by reflection,
 * sends input, or prints what is on screen. call, key, touch and release each end with one
 * Engine.Frame, so their effects show before the next line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does the host's part: registers the scenes, loads "Menu", runs the frame loop and takes the
/// typed commands (wait, call, key, touch, release, show, quit).
/// </summary>
public class Start
{
    readonly Action<string> output;

    /// <summary>
    /// The clears run before Scenes.Register because Register adds the animations again; clearing
    /// afterwards would leave none. Debug.Output goes to the same sink as the command output.
    /// </summary>
    public Start(string prefsFile, Action<string> output)
    {
        this.output = output;
        Engine.Reset();
        DOTween.Clear();
        ObjectPoolExtensions.Clear();
        cfxNotificationIntegratedReceiver.Clear();
        UM_InAppPurchaseManager.Reset();
        AnimationClips.Clear();
        Spine.SpineAnimations.Clear();
        UnbiasedTime.Offset = TimeSpan.Zero;
        Debug.Output = output;
        // There is no network here: web requests go to a closed port on this machine and fail at once.
        System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:9");
        PlayerPrefs.UseFile(prefsFile);
        Scenes.Register();
        output("Loading scene Menu");
        Engine.LoadScene("Menu");
        Engine.Frame();
    }

    /// <summary>Runs one command; false once the start should stop.</summary>
    public bool Command(string line)
    {
        // A null separator splits on any whitespace and drops empty entries, so "wait   0.5" gives
        // two parts. A blank line does nothing.
        var parts = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0) return true;
        // A missing argument throws IndexOutOfRangeException, and a bad number throws
        // FormatException. Both are reported below, while a TargetInvocationException escapes
        // Command.
        try
        {
            switch (parts[0])
            {
                case "wait":
                    Engine.Run(Float(parts[1]));
                    break;
                case "call":
                    Call(parts[1], parts.Skip(2).ToArray());
                    Engine.Frame();
                    break;
                case "key":
                    // Enum.Parse is case-sensitive, so "key Space" works and "key space" is
                    // reported as failed.
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1]));
                    Engine.Frame();
                    break;
                case "touch":
                    var cam = Camera.main;
                    var world = new Vector3(Float(parts[1]), Float(parts[2]), 0);
                    // x and y are world units. With a main camera they become screen pixels;
                    // without one they are passed on unchanged.
                    Input.TouchScreen(cam != null ? (Vector2)cam.WorldToScreenPoint(world) : (Vector2)world);
                    Engine.Frame();
                    break;
                case "release":
                    Input.Release();
                    Engine.Frame();
                    break;
                case "show":
                    Show();
                    break;
                case "quit":
                    return false;
                default:
                    output("Unknown command: " + parts[0]);
                    break;
            }
        }
        catch (Exception e) when (!(e is TargetInvocationException))
        {
            output("Command failed: " + e.Message);
        }
        return true;
    }

    static float Float(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

    void Call(string target, string[] args)
    {
        // Splitting at the last dot keeps namespaces: Ns.Type.Method gives Ns.Type and Method. A
        // target without a dot makes Substring throw, and Command reports that.
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        if (methodName.StartsWith("get_") || methodName.StartsWith("set_"))
        {
            output("Refused: " + target + " is a property accessor, not a button");
            return;
        }
        if (methodName.StartsWith("PurchaseSucc") || methodName.StartsWith("PurchaseError"))
        {
            output("Refused: " + target + " is the store's answer to a purchase, which only the store gives");
            return;
        }
        var type = typeof(UIManager).Assembly.GetType(typeName) ?? typeof(Engine).Assembly.GetType(typeName);
        if (type == null) { output("No type " + typeName); return; }
        // As a scene's button would, it reaches an inactive object when no active one holds the type.
        var obj = Object.FindObjectsOfType(type).FirstOrDefault() ?? Object.FindObjectsOfType(type, true).FirstOrDefault();
        if (obj == null) { output("No " + typeName + " in the scene"); return; }
        // Overloads are told apart only by argument count; when two share a count, the first one
        // GetMethods returns is used.
        var method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
        if (method == null) { output("No method " + target + " with " + args.Length + " arguments"); return; }
        // Each argument is converted with Convert.ChangeType, which covers int, float, bool and
        // string parameters. A value that cannot convert throws, and Command reports it.
        var values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            var result = method.Invoke(obj, values);
            if (method.ReturnType != typeof(void)) output(target + " = " + result);
        }
        catch (TargetInvocationException e)
        {
            // An exception inside the called method is logged through the engine rather than
            // reported as a failed command, and Command still runs its frame.
            Engine.LogException(e.InnerException);
        }
    }

    void Show()
    {
        // Prints open forms, open popups, each non-empty Text with its hierarchy path and newlines
        // flattened, and each Filled image as a percentage. For example, a fillAmount of 0.25
        // prints as 25%.
        foreach (var f in Object.FindObjectsOfType<FormBase>().Where(f => f.isOpened))
            output("open: " + f.GetType().Name);
        foreach (var p in Object.FindObjectsOfType<PopupBase>().Where(p => p.isOpened))
            output("popup: " + p.GetType().Name);
        foreach (var t in Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
            output(Path(t.transform) + ": " + t.text.Replace("\n", " "));
        foreach (var bar in Object.FindObjectsOfType<Image>().Where(i => i.type == Image.Type.Filled))
            output(Path(bar.transform) + ": " + Mathf.RoundToInt(bar.fillAmount * 100) + "%");
    }

    static string Path(Transform t) { return t.parent == null ? t.name : Path(t.parent) + "/" + t.name; }
}
