// The host: plays the part of the Unity player. It makes the assets, loads a scene, runs the frames
// in simulated time and reads typed commands: wait, click, hover, leave, drag, type, toggle,
// capslock, look, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    public static void Main(string[] args)
    {
        int? seed = null;
        string scene = "StartScene";
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--seed") seed = int.Parse(args[++i]);
            else scene = args[i];
        }
        Start(scene, seed);
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            if (!Execute(line)) break;
    }

    /// <summary>Makes the assets once, registers the scenes and loads the first one.</summary>
    public static void Start(string scene, int? seed = null)
    {
        if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
        Engine.Reset();
        Assets.Make();
        Scenes.Register();
        Engine.LoadScene(scene);
    }

    /// <summary>Runs one command line; false when the run ends.</summary>
    public static bool Execute(string line)
    {
        var hash = line.IndexOf('#');
        var words = (hash >= 0 ? line.Substring(0, hash) : line).Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string rest(int from) => string.Join(" ", words.Skip(from));
        try { return Run(words, rest); }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { Engine.Print(e.Message); }
        catch (Exception e) { Engine.Report(e); }
        return true;
    }

    static bool Run(string[] words, Func<int, string> rest)
    {
        switch (words[0])
        {
            case "wait": Engine.Run(double.Parse(words[1], CultureInfo.InvariantCulture)); break;
            case "click": Click(rest(1)); break;
            case "hover": Pointer<IPointerEnterHandler>(rest(1), h => h.OnPointerEnter(new PointerEventData())); break;
            case "leave": Pointer<IPointerExitHandler>(rest(1), h => h.OnPointerExit(new PointerEventData())); break;
            case "drag": Drag(words[1], float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture)); break;
            case "type": Find(words[1]).GetComponent<TextMeshProUGUI>().text = rest(2) + "\u200B"; break;
            case "toggle": var t = Find(words[1]).GetComponent<Toggle>(); t.isOn = !t.isOn; break;
            case "capslock": Engine.CapsLock = words[1] == "on"; break;
            case "look": Look(); break;
            case "quit": return false;
            default: Engine.Print("unknown command: " + words[0]); break;
        }
        return !Engine.QuitRequested;
    }

    static bool Named(GameObject go, string name) => go.name == name || go.name == name + "(Clone)";

    /// <summary>The topmost active object of that name: the last in hierarchy order.</summary>
    public static GameObject Find(string name) =>
        Engine.AllObjects().LastOrDefault(g => g.activeInHierarchy && Named(g, name))
        ?? throw new ArgumentException("no active object named " + name);

    static T Nearest<T>(GameObject go) where T : class
    {
        for (var t = go.transform; t != null; t = t.parent)
        {
            var c = t.gameObject.GetComponent<T>();
            if (c != null && (c is not Behaviour b || b.enabled)) return c;
        }
        return null;
    }

    public static void Click(string name)
    {
        var target = Engine.AllObjects().LastOrDefault(g =>
            g.activeInHierarchy && g.GetComponent<Image>() is Image i && i.enabled && i.raycastTarget &&
            (Named(g, name) || i.sprite != null && i.sprite.name == name));
        var down = target == null ? null : Nearest<IPointerDownHandler>(target);
        down?.OnPointerDown(new PointerEventData { position = Input.mousePosition });
        Button button = null;
        for (var t = target?.transform; t != null && button == null; t = t.parent) button = t.gameObject.GetComponent<Button>();
        if (button != null && button.enabled) button.onClick.Invoke();
        else if (down == null) Engine.Print($"nothing at {name} takes the tap");
    }

    static void Pointer<T>(string name, Action<T> send) where T : class
    {
        var handler = Nearest<T>(Find(name));
        if (handler != null) send(handler);
    }

    public static void Drag(string name, float x, float y) => Drag(Find(name), x, y);

    public static void Drag(GameObject go, float x, float y)
    {
        Engine.MousePosition = new Vector3(x, y, 0);
        var data = new PointerEventData { position = new Vector2(x, y) };
        Nearest<IDragHandler>(go)?.OnDrag(data);
        Nearest<IEndDragHandler>(go)?.OnEndDrag(data);
    }

    /// <summary>Prints what is on screen.</summary>
    public static void Look()
    {
        Engine.Print("on screen:");
        foreach (var go in Engine.AllObjects().Where(g => g.activeInHierarchy))
        {
            var parts = new List<string>();
            if (go.GetComponent<Image>() is Image image && image.enabled)
                parts.Add("image " + (image.sprite != null ? image.sprite.name : "-") + (image.color.a < 1 ? $" alpha {image.color.a:0.##}" : ""));
            if (go.GetComponent<Button>() is Button button && !button.enabled) parts.Add("(disabled)");
            if (go.GetComponent<TextMeshProUGUI>() is TextMeshProUGUI text) parts.Add($"text \"{text.text.Replace("\u200B", "")}\"");
            if (go.GetComponent<Toggle>() is Toggle toggle) parts.Add("toggle " + (toggle.isOn ? "on" : "off"));
            if (go.GetComponent<Animator>() is Animator animator) parts.AddRange(animator.SetValues());
            if (parts.Count > 0) Engine.Out.WriteLine($"          {go.name}: {string.Join(", ", parts)}");
        }
    }
}
