/*
 * Runs the scenes as a console program: Start registers each scene name with the builder that
 * makes it, loads the init scene and the menu and steps frames, then Main hands each input line to
 * Run. Run turns one command into an action on scene objects, such as calling a public method,
 * clicking a button, sending trigger or collision messages, holding a key or touch, or printing
 * objects, members and stored preferences. Objects are looked up through Find, and most actions
 * are followed by at least one step. Errors of the caught kinds print a line and the loop goes on.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: the engine's part. It builds the scenes the scripts load and feeds them a player's commands.
public static class Game
{
    /// <summary>
    /// Reaches public and non-public, instance and static members; Inspect narrows it with
    /// DeclaredOnly per type.
    /// </summary>
    const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    // The game's first scene: the SDK and the game configuration, kept across scenes; then the menu.
    public static void Start()
    {
        Host.Reset();
        Host.scenes.Clear();
        Host.scenes["Init"] = Init;
        Host.scenes["MainMenuBlockot"] = MainMenuScene.Build;
        Host.scenes["GamePlayWelsalinV3"] = GameplayScene.Build;
        // "Gameplay" maps to a builder that creates nothing.
        Host.scenes["Gameplay"] = () => { };
        Host.Load("Init");
        SceneManager.LoadScene("MainMenuBlockot");
        Host.Step();
        Host.Step();
    }

    /// <summary>
    /// The init scene holds the integration manager and the game configuration, with a ButtonClick
    /// audio source under it.
    /// </summary>
    static void Init()
    {
        Make.Add<IntegrationManager>("IntegrationManager");
        GameObject config = Make.Obj("GameConfiguration");
        config.AddComponent<GameConfigurationLoot>();
        Make.Add<AudioSource>("ButtonClick", config);
    }

    public static void Frames(float seconds)
    {
        // Rounds seconds to whole frames: with a frame time of 0.02, wait 0.5 runs 25 steps; zero
        // or negative time runs none, and Math.Round sends a tie to the even count.
        for (int i = (int)Math.Round(seconds / Host.FrameTime); i > 0; i--) Host.Step();
    }

    // Objects are named by path from the scene root or by name; an active one is preferred.
    public static GameObject Find(string name)
    {
        // Searches run in order: exact path and active, exact path, name or path ending and
        // active, then name or path ending. A partial path such as Buttons/Button1 matches any
        // object whose path ends with /Buttons/Button1; null means nothing matched.
        List<GameObject> all = Host.Roots.SelectMany(Host.Tree).ToList();
        return all.FirstOrDefault(g => Host.Path(g) == name && g.activeInHierarchy) ?? all.FirstOrDefault(g => Host.Path(g) == name)
            ?? all.FirstOrDefault(g => (g.name == name || Host.Path(g).EndsWith("/" + name)) && g.activeInHierarchy) ?? all.FirstOrDefault(g => g.name == name || Host.Path(g).EndsWith("/" + name));
    }

    /// <summary>
    /// Commands that act on objects demand one that is found and active in the hierarchy.
    /// </summary>
    static GameObject Active(string name)
    {
        GameObject go = Find(name);
        if (go == null) throw new ArgumentException("no object " + name);
        if (!go.activeInHierarchy) throw new ArgumentException(name + " is inactive");
        return go;
    }

    static object Convert(string arg, Type type)
    {
        // Enum names are parsed case-sensitively here, unlike in the key and touch commands, which
        // ignore case.
        if (type.IsEnum) return Enum.Parse(type, arg);
        // Other types go through ChangeType with the invariant culture, so 1.5 is read with a
        // point; a bad number throws FormatException, which Run reports.
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces do no harm, but an argument containing a
        // space can only reach a method as call's joined last argument.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // Only ArgumentException, FormatException, IndexOutOfRangeException, InvalidCastException
        // and OverflowException are caught; a missing word, as in click with no name, ends as an
        // IndexOutOfRangeException error line.
        try
        {
            switch (w[0])
            {
                // Everything after the method name is joined into one argument, so call passes at
                // most one.
                case "call": Call(Active(w[1]), w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                case "click":
                    Button button = Active(w[1]).GetComponent<Button>();
                    // A missing or non-interactable Button is refused instead of invoked.
                    if (button == null || !button.interactable) throw new ArgumentException(w[1] + " is no button that can be pressed");
                    button.onClick.Invoke();
                    Host.Step();
                    break;
                case "wait": Frames(float.Parse(w[1], CultureInfo.InvariantCulture)); break;
                case "enter": Contact(w, "OnTriggerEnter"); break;
                case "exit": Contact(w, "OnTriggerExit"); break;
                case "hit": Contact(w, "OnCollisionEnter"); break;
                case "touch":
                    Host.SetTouch((TouchPhase)Enum.Parse(typeof(TouchPhase), w[1], true), new Vector2(float.Parse(w[2], CultureInfo.InvariantCulture), float.Parse(w[3], CultureInfo.InvariantCulture)));
                    Host.Step();
                    break;
                case "key":
                    KeyCode key = (KeyCode)Enum.Parse(typeof(KeyCode), w[1], true);
                    // The key is held only for the given time, then released.
                    Host.Keys.Add(key);
                    Frames(float.Parse(w[2], CultureInfo.InvariantCulture));
                    Host.Keys.Remove(key);
                    break;
                case "show": Show(w[1]); break;
                case "inspect": Inspect(w[1], w[2], w[3]); break;
                case "prefs":
                    // With no names every preference prints; otherwise only the named keys, in key
                    // order.
                    foreach (KeyValuePair<string, object> p in Host.Prefs.Where(p => w.Length == 1 || w.Contains(p.Key)).OrderBy(p => p.Key))
                        Console.WriteLine(p.Key + " = " + p.Value);
                    break;
                case "scene": Console.WriteLine(SceneManager.GetActiveScene().name); break;
                default: throw new ArgumentException("unknown command " + w[0]);
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException || e is InvalidCastException || e is OverflowException)
        {
            Console.WriteLine("error: " + e.Message);
        }
    }

    // A public method of a component on the object, as a button's On Click entry runs it.
    static void Call(GameObject go, string method, string arg)
    {
        // Only methods taking exactly as many parameters as were given, zero or one, are tried.
        int count = arg == null ? 0 : 1;
        // The first component, in GetComponents order, with a matching public instance method
        // wins; later components are not tried.
        foreach (Component c in go.GetComponents())
        {
            MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == count);
            if (m == null) continue;
            object[] args = count == 0 ? new object[0] : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
            object result;
            // An exception thrown inside the method is printed as its type and message, and the
            // step below still runs.
            try { result = m.Invoke(c, args); }
            catch (TargetInvocationException e) { Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message); result = null; }
            // A non-void result is printed, a null one as an empty line.
            if (m.ReturnType != typeof(void)) Console.WriteLine(result);
            Host.Step();
            return;
        }
        throw new ArgumentException("no public method " + method + " with " + count + " argument(s) on " + go.name);
    }

    static void Contact(string[] w, string message)
    {
        GameObject a = Active(w[1]), b = Active(w[2]);
        // A false return from Host.Contact is turned into an error naming both objects.
        if (!Host.Contact(a, b, message)) throw new ArgumentException("no contact: " + w[1] + " and " + w[2] + " need enabled colliders");
        Host.Step();
    }

    static void Show(string name)
    {
        GameObject go = Find(name);
        if (go == null) throw new ArgumentException("no object " + name);
        // Unlike Active, Show also prints inactive objects.
        Console.WriteLine(Host.Path(go) + " active=" + go.activeInHierarchy + " position=" + go.transform.position + " rotation=" + go.transform.rotation.eulerAngles);
        foreach (GameObject g in Host.Tree(go))
        {
            Text t = g.GetComponent<Text>();
            // Every Text in the tree is listed by path, marked when inactive.
            if (t != null) Console.WriteLine("  " + Host.Path(g) + (g.activeInHierarchy ? "" : " (inactive)") + ": " + t.text);
        }
    }

    static void Inspect(string name, string component, string member)
    {
        GameObject go = Find(name);
        // The component is matched by its short type name, without namespace.
        Component c = go == null ? null : go.GetComponents().FirstOrDefault(x => x.GetType().Name == component);
        if (c == null) throw new ArgumentException("no " + component + " on " + name);
        // Walks from the component's own type to its bases, checking a field and then a property
        // declared on each, so a member declared on the subclass is found before a base member of
        // the same name.
        for (Type t = c.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(member, Any | BindingFlags.DeclaredOnly);
            PropertyInfo p = t.GetProperty(member, Any | BindingFlags.DeclaredOnly);
            if (f == null && p == null) continue;
            // Static fields are read without an instance.
            object v = f != null ? f.GetValue(f.IsStatic ? null : c) : p.GetValue(c);
            // Arrays print as their elements joined by commas.
            Console.WriteLine(v is Array a ? string.Join(", ", a.Cast<object>()) : v);
            return;
        }
        throw new ArgumentException("no member " + member + " on " + component);
    }
}
