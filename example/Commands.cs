/*
 * Reads the player's input one line at a time and runs each command against Host, or against the
 * local Call, Move and Show helpers. Blank lines and lines starting with # are skipped. Index,
 * format and argument errors thrown while a command runs become one "bad command" message; other
 * exceptions are not caught here. Call turns "object.method [arg]" into a reflective call on a
 * public method of that object's components or of handlers wired to it, then steps Host.Frame
 * once. Show prints the tree of active objects depth-first.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// The player's input, one command a line: wait, call, key, swipe, pause, resume, move, show, prefs.
public static class Commands
{
    public static void Execute(string line)
    {
        // Runs of spaces collapse, so "call  A.B   x" yields the words call, A.B and x.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#"))
            return;
        try
        {
            switch (words[0])
            {
                // The invariant culture makes "0.5" parse the same in every locale.
                case "wait": Host.Run(float.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture)); break;
                // The argument is every word after the target, joined by single spaces; it stays
                // null when there is none, which later selects zero-parameter methods.
                case "call": Call(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null); break;
                case "key": Host.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                // The swipe always goes left to right over 700 units at the height 500.
                case "swipe": Host.Swipe(new Vector3(200, 500, 0), new Vector3(900, 500, 0)); break;
                case "pause": Host.ApplicationPause(true); break;
                case "resume": Host.ApplicationPause(false); break;
                case "move": Move(words[1], float.Parse(words[2], System.Globalization.CultureInfo.InvariantCulture), float.Parse(words[3], System.Globalization.CultureInfo.InvariantCulture)); break;
                case "show": Show(); break;
                // With no prefs file an empty line is printed.
                case "prefs": Host.Output(File.Exists(Host.PrefsPath) ? File.ReadAllText(Host.PrefsPath).TrimEnd() : ""); break;
                default: Host.Output("error: unknown command '" + words[0] + "'"); break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
        {
            Host.Output("error: bad command '" + line.Trim() + "'");
        }
    }

    // A button wired in the scene, or an animation event: a public method of a component on the active object, or
    // of the handler that the scene wired to that button (a handler so wired is pressed through its button only).
    static void Call(string target, string arg)
    {
        // The last dot splits the target, so "A.B.Go" finds object "A.B" and method "Go"; dot > 0
        // also rejects a target with no dot or a leading one.
        int dot = target.LastIndexOf('.');
        GameObject go = dot > 0 ? Host.Find(target.Substring(0, dot)) : null;
        if (go == null)
        {
            Host.Output("error: no active object '" + (dot > 0 ? target.Substring(0, dot) : target) + "'");
            return;
        }
        string name = target.Substring(dot + 1);
        Button button = go.GetComponent<Button>();
        if (button != null && !button.interactable)
        {
            Host.Output("error: the button '" + go.name + "' is disabled");
            return;
        }
        // A match means the method belongs to a handler reached through some other object's
        // button, so a direct call on it is refused.
        var wired = Scenes.Wired.FirstOrDefault(w => w.target.gameObject == go && w.method == name && w.button != go);
        if (wired.button)
        {
            Host.Output("error: '" + target + "' is pressed through its button '" + wired.button.name + "'");
            return;
        }
        // Handlers match on the wired argument string as well, so InfinityButton0 with
        // "ThemeSelecting 0" reaches one entry and "GotoTheme 0" another.
        var handlers = Scenes.Wired.Where(w => w.button == go && w.method == name && w.arg == arg).Select(w => w.target);
        // The object's own scripts are searched before its wired handlers, and the first method
        // that fits is the only one invoked.
        foreach (Component c in go.GetComponents<MonoBehaviour>().Concat(handlers))
        {
            foreach (MethodInfo m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
            {
                ParameterInfo[] p = m.GetParameters();
                // Only the name and the parameter count are compared: zero when no argument was
                // given, one otherwise.
                if (m.Name != name || p.Length != (arg == null ? 0 : 1))
                    continue;
                // An int parameter gets the argument parsed, so a non-number throws
                // FormatException here, outside the inner try, and Execute reports a bad command.
                object[] a = arg == null ? new object[0] : new object[] { p[0].ParameterType == typeof(int) ? (object)int.Parse(arg) : arg };
                try
                {
                    m.Invoke(c, a);
                }
                catch (TargetInvocationException e)
                {
                    // Reflection wraps the method's own exception; the inner one is reported and
                    // the command still counts as run.
                    Host.Report(e.InnerException);
                }
                // The frame step follows every invocation, whether it threw or not.
                Host.Frame();
                return;
            }
        }
        Host.Output("error: '" + go.name + "' has no public method " + name + (arg == null ? "()" : "(arg)"));
    }

    static void Move(string name, float x, float y)
    {
        GameObject go = Host.Find(name);
        if (go == null)
            Host.Output("error: no active object '" + name + "'");
        else
            go.transform.localPosition = new Vector3(x, y, go.transform.localPosition.z);
    }

    // The screen: each active object, indented under its parent, with what it shows.
    static void Show()
    {
        foreach (GameObject go in Host.Objects.Where(o => o.transform.parent == null))
            Show(go, 0);
    }

    static void Show(GameObject go, int depth)
    {
        // An inactive object hides its whole subtree, even children that are active themselves.
        if (!go.activeSelf)
            return;
        string s = new string(' ', depth * 2) + go.name;
        Text t = go.GetComponent<Text>();
        if (t != null) s += " \"" + t.text + "\"";
        Slider sl = go.GetComponent<Slider>();
        if (sl != null) s += " slider " + sl.value + "/" + sl.maxValue;
        Image im = go.GetComponent<Image>();
        // Fill shows only when below 1, with two decimals, for example "fill 0.25".
        if (im != null && im.fillAmount < 1) s += " fill " + im.fillAmount.ToString("0.00");
        // An Image takes precedence: an object with an Image but no sprite never falls back to its
        // SpriteRenderer.
        Sprite sp = im != null ? im.sprite : go.GetComponent<SpriteRenderer>()?.sprite;
        if (sp) s += " sprite " + sp.name;
        Camera cam = go.GetComponent<Camera>();
        if (cam != null) s += " size " + cam.orthographicSize;
        foreach (Behaviour off in go.GetComponents<Behaviour>().Where(c => !c.enabled))
            s += " [off:" + off.GetType().Name + "]";
        Button b = go.GetComponent<Button>();
        if (b != null && !b.interactable) s += " [disabled]";
        Animator an = go.GetComponent<Animator>();
        if (an != null && an.LastState != null) s += " anim " + an.LastState;
        Host.Output(s);
        // Children are printed after their parent, in transform order, one level deeper.
        for (int i = 0; i < go.transform.childCount; i++)
            Show(go.transform.GetChild(i).gameObject, depth + 1);
    }
}
