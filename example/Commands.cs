// The example's commands, one a line, each followed by one frame (wait runs its own): a tap
// "<object> <method> [argument]", "slide <object> <value>", "key Escape", "tilt <x>",
// "enter <object>", "leave <object>", "crash", "wait <seconds>", "show", "where <object>", "quit".
using System;
using System.Globalization;
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    public static void Run(string line)
    {
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        string arg = words.Length > 1 ? words[1] : null;
        switch (words[0])
        {
            case "quit": Host.quit = true; return;
            case "wait":
                for (int i = (int)Math.Round(Number(arg) / Host.step); i > 0; i--)
                    Host.Frame();
                return;
            case "show": Show(); break;
            case "where": Console.WriteLine($"{arg} position {Find(arg)?.transform.position} rotation {Find(arg)?.transform.eulerAngles}"); break;
            case "slide": Find(arg).GetComponent<Slider>().value = Number(words[2]); break;
            case "key": Host.key = Enum.Parse<KeyCode>(arg); break;
            case "tilt": Host.tilt = new Vector3(Number(arg), 0, 0); break;
            case "enter": Find(arg).SendMessage("OnTriggerEnter", Driven().GetComponent<Collider>()); break;
            case "leave": Find(arg).SendMessage("OnTriggerExit", Driven().GetComponent<Collider>()); break;
            case "crash": Driven().gameObject.SendMessage("OnCollisionEnter", new Collision()); break;
            default: Tap(words[0], arg, words.Length > 2 ? words[2] : null); break;
        }
        Host.Frame();
    }

    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

    /// <summary>The car that the input drives.</summary>
    static VehicleController Driven() => GameObject.Find("MainController").GetComponent<VehicleStandardInput>().target;

    /// <summary>Calls the public method on a script of the active object, as a button does.</summary>
    static void Tap(string name, string method, string arg)
    {
        var target = GameObject.Find(name)?.GetComponents<MonoBehaviour>()
            .Select(s => (script: s, method: s.GetType().GetMethod(method ?? ""))).FirstOrDefault(t => t.method != null);
        if (target?.method == null)
        {
            Console.WriteLine($"no method {method} on an active {name}");
            return;
        }
        var parameters = target.Value.method.GetParameters()
            .Select(p => Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
        try
        {
            target.Value.method.Invoke(target.Value.script, parameters);
        }
        catch (System.Reflection.TargetInvocationException e)
        {
            Debug.LogException(e.InnerException);
        }
    }

    /// <summary>Prints the active objects, indented, with each Text's text, Image's sprite and Slider's value.</summary>
    static void Show()
    {
        foreach (var root in Host.objects.Where(o => o.transform.parent == null))
            Show(root.transform, 0);
    }

    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf)
            return;
        var text = t.GetComponent<Text>();
        var image = t.GetComponent<Image>();
        var slider = t.GetComponent<Slider>();
        Console.WriteLine(new string(' ', 2 * depth) + t.gameObject.name + (text != null ? $" \"{text.text}\"" : "")
            + (image != null ? $" [{image.sprite?.name}]" : "") + (slider != null ? " = " + slider.value.ToString(CultureInfo.InvariantCulture) : ""));
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), depth + 1);
    }
}
