// Stands in for the engine's player: loads scene 0, then plays the engine's input, physics and player
// from commands read one a line. It holds no game logic.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Host.LoadScene("title");
        string line;
        // The loop ends at end of input or once a frame sets Host.quit; only the second case
        // writes the closing quit line.
        while (!Host.quit && (line = Console.ReadLine()) != null)
        {
            Execute(line, Console.Out);
        }
        if (Host.quit) Console.WriteLine("quit");
    }

    /// <summary>
    /// Repeated spaces are dropped and a blank line does nothing. Parse and lookup failures become
    /// one output line and the loop goes on; any other exception escapes Main.
    /// </summary>
    public static void Execute(string line, TextWriter output)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            if (!Run(words, output)) output.WriteLine("bad command: " + line);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException || e is MissingMethodException)
        {
            output.WriteLine("bad command: " + line);
        }
        catch (NotFoundException e)
        {
            output.WriteLine("not found: " + e.Message);
        }
    }

    static bool Run(string[] w, TextWriter output)
    {
        // Commands are picked by verb and word count together, e.g. "key Space 3" becomes key/3,
        // so a known verb with the wrong number of words is reported as a bad command.
        switch (w[0] + "/" + w.Length)
        {
            case "call/3":
            case "call/4":
                // A fourth word must be true or false and becomes the only argument; with three
                // words the method is called with none.
                Call(w[1], w[2], w.Length == 4 ? new object[] { bool.Parse(w[3]) } : new object[0]);
                return true;
            case "frames/2":
                Host.RunFrames(int.Parse(w[1]));
                return true;
            case "key/2":
            case "key/3":
                // Without a count the key is held for one frame; HoldKey then releases it and runs
                // one more frame, so "key Space" advances two frames.
                Host.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), w.Length == 3 ? int.Parse(w[2]) : 1);
                return true;
            case "pointer/5":
                // The pointer moves before the handler runs, so anything reading Host.pointer
                // during it gets these coordinates; "up" is delivered as OnEndDrag.
                Host.pointer = new Vector3(float.Parse(w[3]), float.Parse(w[4]), 0);
                PointerEventData data = new PointerEventData();
                if (w[2] == "down") Find<IPointerDownHandler>(w[1]).OnPointerDown(data);
                else if (w[2] == "click") Find<IPointerClickHandler>(w[1]).OnPointerClick(data);
                else if (w[2] == "up") Find<IEndDragHandler>(w[1]).OnEndDrag(data);
                else return false;
                return true;
            case "drag/5":
                // The handler is found before the pointer moves, so a missing target leaves the
                // pointer unchanged. Each step sends one OnDrag at that fixed position and then
                // runs one frame: "drag MovePanel 1 0 30" gives 30 drags over 30 frames, fewer if
                // the game quits.
                IDragHandler drag = Find<IDragHandler>(w[1]);
                Host.pointer = new Vector3(float.Parse(w[2]), float.Parse(w[3]), 0);
                for (int i = int.Parse(w[4]); i > 0 && !Host.quit; i--)
                {
                    drag.OnDrag(new PointerEventData());
                    Host.RunFrames(1);
                }
                return true;
            case "enter/3":
                Host.Enter(Find(w[1]), Find(w[2]));
                return true;
            case "exit/3":
                Host.Exit(Find(w[1]), Find(w[2]));
                return true;
            case "collide/3":
                Host.Collide(Find(w[1]), Find(w[2]));
                return true;
            case "anim/5":
                // "-" means no tag: "anim Player 0 - 0.5" puts layer 0 of that Animator in an
                // untagged state at normalized time 0.5.
                Find<Animator>(w[1]).SetState(int.Parse(w[2]), w[3] == "-" ? null : w[3], float.Parse(w[4]));
                return true;
            case "show/1":
            case "show/2":
                Show(w.Length == 2 ? w[1] : null, output);
                return true;
            case "inspect/2":
                Inspect(Find(w[1]), output);
                return true;
        }
        return false;
    }

    // The first active object with that name, or else with that tag.
    public static GameObject Find(string name)
    {
        // A name match on any active object wins over a tag match, and a miss throws instead of
        // returning null.
        GameObject go = GameObject.Find(name) ?? GameObject.FindWithTag(name);
        if (go == null) throw new NotFoundException(name);
        return go;
    }

    static T Find<T>(string name)
    {
        T found = Find(name).GetComponent<T>();
        // A missing object has already failed with its name alone; an object without the component
        // names both, e.g. "not found: SkillPanel IDragHandler".
        if (found == null) throw new NotFoundException(name + " " + typeof(T).Name);
        return found;
    }

    // A button's click or a toggle's change: the public method on the object named TARGET, or on the first component of that type.
    static void Call(string target, string method, object[] arguments)
    {
        GameObject go = GameObject.Find(target);
        // Without an active object of that name, TARGET is read as a script type name and the
        // first such component on an active scene object is taken, in scene order; it must still
        // have the method. Only public methods are found.
        Component script = go != null
            ? Host.Components(go).FirstOrDefault(c => c.GetType().GetMethod(method) != null)
            : Host.sceneObjects.Where(o => o.activeInHierarchy).SelectMany(Host.Components).FirstOrDefault(c => c.GetType().Name == target);
        MethodInfo call = script == null ? null : script.GetType().GetMethod(method);
        if (call == null) throw new NotFoundException(target + " " + method);
        try
        {
            call.Invoke(script, arguments);
        }
        catch (TargetInvocationException e)
        {
            // A failure inside the method goes to standard error and the command still counts as
            // done, so no bad-command line appears on the output.
            Console.Error.WriteLine(e.InnerException);
        }
    }

    /// <summary>
    /// Inactive objects are listed, prefabs are not. The filter is a substring test on the whole
    /// built line, so "show playing" keeps objects with a playing AudioSource; the scene line is
    /// always written.
    /// </summary>
    static void Show(string word, TextWriter output)
    {
        output.WriteLine("scene " + Host.sceneName);
        foreach (GameObject go in Host.sceneObjects)
        {
            string line = go.name + (go.activeInHierarchy ? "" : " inactive") + " " + go.transform.position;
            foreach (Component c in Host.Components(go))
            {
                if (c is UnityEngine.UI.Text) line += " text=\"" + ((UnityEngine.UI.Text)c).text + "\"";
                if (c is UnityEngine.UI.Slider) line += " value=" + ((UnityEngine.UI.Slider)c).value;
                if (c is UnityEngine.UI.Image) line += " fill=" + ((UnityEngine.UI.Image)c).fillAmount;
                if (c is UnityEngine.UI.Selectable) line += " interactable=" + ((UnityEngine.UI.Selectable)c).interactable;
                if (c is AudioSource && ((AudioSource)c).isPlaying) line += " playing";
                if (c is Animator) line += ((Animator)c).Parameters();
            }
            if (word == null || line.Contains(word)) output.WriteLine(line);
        }
    }

    static void Inspect(GameObject go, TextWriter output)
    {
        foreach (Component c in Host.Components(go))
        {
            // GetFields() gives public fields only, static ones included, so every script also
            // lists Behaviour's enabled field.
            foreach (FieldInfo field in c.GetType().GetFields())
            {
                object value = field.GetValue(c);
                if (value is System.Collections.IEnumerable && !(value is string))
                {
                    value = "[" + string.Join(", ", ((System.Collections.IEnumerable)value).Cast<object>().Select(Describe)) + "]";
                }
                output.WriteLine(c.GetType().Name + "." + field.Name + " = " + Describe(value));
            }
        }
    }

    /// <summary>
    /// A reference prints as the name of the object it sits on, so a script field shows where it
    /// points rather than the script's type.
    /// </summary>
    static string Describe(object value)
    {
        if (value is Component) return ((Component)value).gameObject.name;
        return value is GameObject ? ((GameObject)value).name : value == null ? "null" : value.ToString();
    }

    class NotFoundException : Exception
    {
        public NotFoundException(string name) : base(name)
        {
        }
    }
}
