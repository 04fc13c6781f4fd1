// The start: builds the four scenes, loads MainMenu and passes typed input on, one command a line.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        // Scenes must be registered first: LoadScene only knows names given to AddScene and prints
        // "couldn't be loaded" for any other.
        Scenes.Register();
        Player.LoadScene("MainMenu");
        // Reading stops at end of input or once Application.Quit has set Player.quit. Each line is
        // handled in full, its frames included, before the next is read.
        string line;
        while (!Player.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Command(string line)
    {
        // The line splits into at most four pieces, and the fourth keeps the rest of the line with
        // its inner spaces, so "click Panel Say hello there" passes "hello there" as one argument.
        // Runs of spaces between words are dropped.
        var w = line.Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        // Only the wait branch sets this. It parses with the invariant culture, so "0.5" reads the
        // same on any locale, and "wait 1" then runs 50 frames of 0.02 s.
        float seconds;
        if (w.Length == 0) return;
        // Any shape not matched below, such as "wait" with no number or "show a b", falls through
        // to the last branch.
        if (w[0] == "click" && w.Length >= 3) Click(w[1], w[2], w.Length == 4 ? Arg(w[3]) : null);
        else if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Player.Run(seconds);
        else if (w[0] == "touch" && w.Length == 3) Touch(w[1], w[2]);
        else if (w[0] == "show" && w.Length == 1) ShowScene();
        else if (w[0] == "show" && w.Length == 2) ShowObject(w[1]);
        else Console.WriteLine("not understood: " + line);
    }

    /// <summary>
    /// Int is tried before bool, so "1" becomes 1, "true" becomes true and anything else stays a
    /// string. Player.Call later converts the value to the parameter's type, so 1 can reach a float
    /// parameter.
    /// </summary>
    static object Arg(string s)
    {
        int i;
        bool b;
        if (int.TryParse(s, out i)) return i;
        if (bool.TryParse(s, out b)) return b;
        return s;
    }

    /// <summary>A button's On Click: a script method on an active object, or SetActive on any object of the scene.</summary>
    static void Click(string name, string method, object arg)
    {
        // If both lookups fail, go is null. For SetActive the message still says "active",
        // although inactive objects were searched too.
        var go = GameObject.Find(name) ?? (method == "SetActive" ? Player.FindAny(name) : null);
        // Call returns true as soon as it finds a method with the right number of parameters, even
        // if that method throws (the exception is printed), so a frame still runs.
        if (go == null) Console.WriteLine("no active object named " + name);
        else if (!Player.Call(go, method, arg)) Console.WriteLine(name + " has no method " + method + (arg == null ? "()" : "(arg)"));
        else Step();
    }

    /// <summary>One frame, and one more when a scene was loaded, so that its Start has run as on a screen.</summary>
    static void Step()
    {
        // scenesLoaded rises only when a load completes. A script's SceneManager.LoadScene takes
        // effect at the end of the first Frame, so the second Frame runs the new scene's Start and
        // first Update.
        int loaded = Player.scenesLoaded;
        Player.Frame();
        if (Player.scenesLoaded != loaded) Player.Frame();
    }

    static void Touch(string name, string other)
    {
        // Both names are looked up among active objects only.
        GameObject go = GameObject.Find(name), col = GameObject.Find(other);
        // When both objects are missing, only name is reported.
        if (go == null || col == null) Console.WriteLine("no active object named " + (go == null ? name : other));
        else if (!Player.Touch(go, col)) Console.WriteLine(other + " has no collider");
        else Step();
    }

    static void ShowScene()
    {
        Console.WriteLine("scene " + Player.scene + ", timeScale " + Time.timeScale.ToString(CultureInfo.InvariantCulture));
        // The prefs are kept sorted by key, so they print in key order.
        Console.WriteLine("PlayerPrefs " + string.Join(", ", Player.prefs.Select(p => p.Key + "=" + p.Value)));
        // Objects taken out by Player.Prefab are no longer roots and so are not listed.
        foreach (var go in Player.Roots.ToList()) ShowTree(go.transform, "");
    }

    static void ShowTree(Transform t, string indent)
    {
        // An inactive object hides its whole subtree, active children included.
        if (!t.gameObject.activeSelf) return;
        var text = t.GetComponent<Text>();
        Console.WriteLine(indent + t.name + (text == null ? "" : " \"" + text.text + "\""));
        for (int i = 0; i < t.childCount; i++) ShowTree(t.GetChild(i), indent + "  ");
    }

    static void ShowObject(string name)
    {
        var go = GameObject.Find(name);
        if (go == null) { Console.WriteLine("no active object named " + name); return; }
        // The transform is not in the component list, so it is put first. GetComponentsInChildren
        // also returns the children's components, which the filter drops.
        var members = new[] { go.transform }.Concat(go.GetComponentsInChildren<Component>().Where(c => c.gameObject == go));
        foreach (var c in members)
        {
            Console.WriteLine(c.GetType().Name);
            // Walks from the component's own type up to, but not including, Component, so
            // gameObject, transform, name and tag are not printed. DeclaredOnly lists each member
            // once, under the type that declares it: a Text prints text, then Behaviour's enabled.
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    Console.WriteLine("  " + f.Name + " = " + Format(f.GetValue(c)));
                foreach (var p in t.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    Console.WriteLine("  " + p.Name + " = " + Format(p.GetValue(c)));
            }
        }
    }

    static string Format(object v)
    {
        if (v == null) return "null";
        // Strings are tested before IEnumerable, which they also are, so they print quoted rather
        // than as a list of characters.
        if (v is string) return "\"" + v + "\"";
        if (v is float) return ((float)v).ToString(CultureInfo.InvariantCulture);
        var list = v as IEnumerable;
        if (list == null) return v.ToString();
        var items = list.Cast<object>().Select(Format).ToList();
        // Every item is formatted, nested lists included, but only ten are shown: 80 materials
        // print ten and then ", ... 80 in all".
        return "[" + string.Join(", ", items.Take(10)) + (items.Count > 10 ? ", ... " + items.Count + " in all" : "") + "]";
    }
}
