// The start of the game here: it does the engine's part (see README): builds the scenes, loads "Menu",
// then reads commands from stdin, one a line, and runs frames.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Fixed length of one frame, a thirtieth of a second; every frame the harness runs uses it,
    /// and "wait" counts time in steps of this size.
    /// </summary>
    public const float Step = 1f / 30f;

    public static void Main()
    {
        Scenes.Register();
        Engine.LoadScene("Menu");
        Engine.Frame(Step);
        string line;
        // The loop ends at end of input, on a "quit" line, or once Engine.QuitRequested is set;
        // any other line, blank ones included, goes to Run.
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                // A failing command only prints its message and the loop goes on; the inner
                // exception is shown because MethodInfo.Invoke in Call wraps a thrown error in a
                // TargetInvocationException.
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
            }
        }
    }

    /// <summary>Runs one command; every input takes one frame.</summary>
    public static void Run(string line)
    {
        // At most three words, so the last keeps its spaces: "type EmailField a b" gives the text
        // "a b"; repeated spaces between words are dropped.
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        Console.WriteLine("> " + line.Trim());
        switch (words[0])
        {
            case "wait":
                // Runs frames until the summed time is within half a step of S, so float rounding
                // neither adds nor drops a frame: "wait 0.1" stops at 0.0833 and runs 3 frames (t
                // = 0, 0.033, 0.067). It returns without the extra frame at the end of Run.
                for (float t = 0f; t < Number(words[1]) - Step / 2 && !Engine.QuitRequested; t += Step)
                    Engine.Frame(Step);
                return;
            case "call":
                Call(words[1], words.Length > 2 ? words[2] : null);
                break;
            case "tap":
                // N is 1-based and defaults to 1; a click handler on the object is used first,
                // otherwise its Button's onClick, and an object with neither fails with an error
                // that Main prints.
                GameObject go = Find(words[1], words.Length > 2 ? int.Parse(words[2]) : 1);
                var handler = go.GetComponent<IPointerClickHandler>();
                if (handler != null)
                    handler.OnPointerClick(new PointerEventData());
                else
                    go.GetComponent<Button>().onClick.Invoke();
                break;
            case "click":
                // X and Y are world units, turned into screen coordinates through the main camera
                // before they are passed on as a mouse press.
                Vector3 screen = Camera.main.WorldToScreenPoint(new Vector3(Number(words[1]), Number(words[2])));
                Engine.SetInput(true, screen, KeyCode.None);
                break;
            case "key":
                // The word must name a KeyCode member exactly, such as "Escape"; the mouse
                // position is passed on unchanged.
                Engine.SetInput(false, Input.mousePosition, (KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
                break;
            case "type":
                var field = Find(words[1], 1).GetComponent<InputField>();
                field.text = words.Length > 2 ? words[2] : "";
                field.onEndEdit.Invoke(field.text);
                break;
            case "net":
                // Any word other than "off" counts as on; like show and the help text, this
                // returns before the frame at the end.
                Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                return;
            case "show":
                Console.Write(Show());
                return;
            default:
                Console.WriteLine("Commands: wait S, call Type.Method [arg], tap NAME [N], click X Y, key Escape, type NAME TEXT, net on|off, show, quit");
                return;
        }
        // Only commands that act on the scene get here, so each of them is followed by exactly one
        // frame.
        Engine.Frame(Step);
    }

    static float Number(string s)
    {
        // Invariant culture, so "0.5" parses the same under any system locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    /// <summary>Calls a public method of the active object holding that script, as a button wired in the scene does.</summary>
    static void Call(string name, string arg)
    {
        // The name is "Type.Method"; the type is looked up by full name in the assembly that holds
        // MainMenu.
        string[] parts = name.Split('.');
        Type type = typeof(MainMenu).Assembly.GetType(parts[0]);
        // The method is matched by name and by parameter count, zero without an argument and one
        // with it; among overloads of that count the first one returned wins.
        MethodInfo method = type.GetMethods().First(m => m.Name == parts[1] && m.GetParameters().Length == (arg == null ? 0 : 1));
        object target = null;
        if (!method.IsStatic)
        {
            // FindObjectOfType is made generic at run time because the type is known only as a
            // string; a static method needs no target.
            var find = typeof(UnityEngine.Object).GetMethod("FindObjectOfType").MakeGenericMethod(type);
            target = find.Invoke(null, null);
            if (target == null)
                throw new InvalidOperationException("no active " + parts[0]);
        }
        // The text argument is converted to the parameter's type, so "3" becomes an int for a
        // method taking int.
        object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
        method.Invoke(target, args);
    }

    /// <summary>The N-th active object of that name, in the order the screen shows them.</summary>
    public static GameObject Find(string name, int n)
    {
        // Walks each root's hierarchy depth-first, the same order Show prints, and skips the first
        // n - 1 matches; GetComponentsInChildren without includeInactive leaves inactive objects
        // out.
        GameObject found = Engine.Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Select(t => t.gameObject).Where(g => g.name == name).Skip(n - 1).FirstOrDefault();
        if (found == null)
            throw new InvalidOperationException("no active " + name);
        return found;
    }

    /// <summary>The screen as text: each active object under its parent, with its text, field, image, and position where it was moved.</summary>
    public static string Show()
    {
        var text = new StringBuilder("Scene " + Engine.SceneName + "\n");
        foreach (var root in Engine.Roots)
            if (!root.name.StartsWith("~"))
                Show(root.transform, 1, text);
        return text.ToString();
    }

    static void Show(Transform t, int depth, StringBuilder text)
    {
        // An inactive object hides its whole subtree, since its children are never visited.
        if (!t.gameObject.activeInHierarchy)
            return;
        text.Append(new string(' ', depth * 2)).Append(t.name);
        var label = t.GetComponent<Text>();
        if (label != null && label.enabled)
            text.Append(" \"").Append(label.text.Replace("\n", " / ")).Append('"');
        var image = t.GetComponent<Image>();
        if (image != null && image.enabled)
            text.AppendFormat(CultureInfo.InvariantCulture, " [{0} {1:0.00}]", image.sprite == null ? "-" : image.sprite.name, image.fillAmount);
        var field = t.GetComponent<InputField>();
        if (field != null)
            text.Append(" [").Append(field.text).Append(']');
        // World position is printed for sprite objects and for any object moved away from its
        // parent's origin.
        if (t.GetComponent<SpriteRenderer>() != null || t.localPosition.magnitude > 0f)
            text.Append(" at ").Append(t.position);
        text.Append('\n');
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), depth + 1, text);
    }
}
