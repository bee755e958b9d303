// The example: does the engine's part for the scripts in src/ on the stand-ins in stubs/. Reads commands from standard
// input, one a line, until the input ends (see README), and prints what the scripts and stand-ins print.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try { Execute(line); }
            catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
        }
    }

    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        switch (w[0])
        {
            case "screen":
                var n = w.Skip(1).Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                Screen.width = (int)n[0];
                Screen.height = (int)n[1];
                Screen.safeArea = new Rect(n[2], n[3], n[4], n[5]);
                break;
            case "load": SceneManager.LoadScene(w[1]); break;
            case "wait": Engine.Run(double.Parse(w[1], CultureInfo.InvariantCulture)); break;
            case "show": Show(); break;
            case "call":
            case "add":
                var target = GameObject.Find(w[1]);
                if (target == null) Console.WriteLine("no active object " + w[1]);
                else if (w[0] == "add") for (int i = int.Parse(w[2]); i > 0; i--) new GameObject("card").transform.SetParent(target.transform);
                else Call(target, w[2], w.Length > 3 ? w[3] : null);
                break;
            default: Console.WriteLine("unknown command: " + line); break;
        }
    }

    // What a button's click does: the public method on one of the object's components, or on the object itself.
    static void Call(GameObject target, string method, string arg)
    {
        foreach (object o in target.GetComponents<Component>().Append<object>(target))
        {
            var m = o.GetType().GetMethods().FirstOrDefault(m => m.Name == method && m.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            m.Invoke(o, arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) });
            return;
        }
        Console.WriteLine(target.name + " has no " + method);
    }

    // The screen as text: one line for each active object with something to see.
    static void Show()
    {
        foreach (var o in Engine.Objects().Where(o => o.activeInHierarchy))
        {
            var seen = new List<string>();
            if (o.GetComponent<Text>() is Text t) seen.Add("text=" + t.text + (t.font ? " font=" + t.font.name : ""));
            if (o.GetComponent<Image>() is Image i) seen.Add("sprite=" + (i.sprite?.name ?? "none"));
            if (o.GetComponent<ParticleSystemRenderer>() is ParticleSystemRenderer r) seen.Add("material=" + (r.material?.name ?? "none"));
            if (o.GetComponent<Button>() is Button { interactable: false }) seen.Add("not interactable");
            if (o.GetComponent<CanvasGroup>() is CanvasGroup g) seen.Add($"alpha={g.alpha:0.##}");
            var a = o.GetComponent<RectTransform>();
            if (a.anchorMin.x != 0 || a.anchorMin.y != 0 || a.anchorMax.x != 1 || a.anchorMax.y != 1)
                seen.Add($"anchors=({a.anchorMin.x:0.###},{a.anchorMin.y:0.###})-({a.anchorMax.x:0.###},{a.anchorMax.y:0.###})");
            if (seen.Count > 0) Console.WriteLine(o.Path + ": " + string.Join(" ", seen));
        }
    }
}
