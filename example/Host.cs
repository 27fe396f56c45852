// The start: one short console program that does the Unity engine's part for the three scripts, and
// no more. It builds the menu's objects, calls each script's Start, then reads standard input one line
// at a time, runs one frame after each line and prints the state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// NonPublic reaches private Start, Update and OnTriggerEnter; DeclaredOnly limits the lookup
    /// to the script's own class, so inherited members such as Invoke are not found by name.
    /// </summary>
    const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
    public readonly Mainmenu_Maneger menu = new Mainmenu_Maneger();
    public readonly MediationADS ads = new MediationADS();
    /// <summary>
    /// Its laps Text is made here, not by reflection, and the constructor later adds the same
    /// object to texts so each frame prints it.
    /// </summary>
    public readonly CarPosition car = new CarPosition { isPlayerCar = true, laps = new Text() };
    readonly List<KeyValuePair<string, GameObject>> objects = new List<KeyValuePair<string, GameObject>>();
    readonly Dictionary<string, Text> texts = new Dictionary<string, Text>();
    /// <summary>
    /// Maps a field name to its parent's field name. Array elements are recorded under their
    /// field's key, so all four carsandcars objects hang under cars; a hidden parent then hides its
    /// children in activeInHierarchy.
    /// </summary>
    static readonly Dictionary<string, string> parents = new Dictionary<string, string>
    {
        { "istmain", "mainmenu" }, { "carselection", "mainmenu" }, { "playbuttonforexit", "istmain" },
        { "buycarbutton", "carselection" }, { "carlockedbutton", "carselection" }, { "getincars", "carselection" },
        { "buymapbutton", "mapselection" }, { "mapracebutton", "mapselection" }, { "getinmaps", "mapselection" },
        { "mapandmaps", "mapselection" }, { "carsandcars", "cars" },
    };

    /// <summary>
    /// Starts the engine afresh: the prefs hold only the KEY=VALUE arguments, the objects are built,
    /// each script's Start runs, then the first frame.
    /// </summary>
    public Host(params string[] prefs)
    {
        // These statics outlive a Host, so each new Host clears the prefs and resets them; this
        // lets a test open a fresh menu twice.
        PlayerPrefs.saved.Clear();
        AudioListener.pause = false;
        Time.timeScale = 1;
        Time.time = 0;
        Screen.sleepTimeout = 0;
        foreach (var pref in prefs)
        {
            // "TotalCash=500" gives key TotalCash and value 500; a value that is not an int makes
            // int.Parse throw.
            var pair = pref.Split('=');
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        }
        // Fills the menu's public fields: each GameObject field gets one object named after it,
        // each GameObject[] field four objects named carsandcars[0] to carsandcars[3] and so on,
        // and each Text field a new Text also listed in texts.
        foreach (var field in typeof(Mainmenu_Maneger).GetFields())
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(menu, Add(field.Name, field.Name));
            }
            else if (field.FieldType == typeof(GameObject[]))
            {
                field.SetValue(menu, Enumerable.Range(0, 4).Select(n => Add(field.Name, field.Name + "[" + n + "]")).ToArray());
            }
            else if (field.FieldType == typeof(Text))
            {
                field.SetValue(menu, texts[field.Name] = new Text());
            }
        }
        texts["laps"] = car.laps;
        // Links each listed child to the first object made for its parent field, for example
        // carselection to mainmenu.
        foreach (var child in objects.Where(o => parents.ContainsKey(o.Key)))
        {
            child.Value.parent = objects.First(o => o.Key == parents[child.Key]).Value;
        }
        // Only element 0 of each car and track array stays active, and neither selection screen,
        // before any Start runs.
        for (int n = 1; n < 4; n++)
        {
            menu.carsandcars[n].SetActive(false);
            menu.mapandmaps[n].SetActive(false);
        }
        menu.carselection.SetActive(false);
        menu.mapselection.SetActive(false);
        // Starts run in the same order Frame uses for Update, and one frame runs before any input
        // is read.
        Call(ads, "Start");
        Call(menu, "Start");
        Call(car, "Start");
        Frame();
    }

    GameObject Add(string field, string name)
    {
        var made = new GameObject(name);
        objects.Add(new KeyValuePair<string, GameObject>(field, made));
        return made;
    }

    /// <summary>
    /// Calls a script's method as the engine does: an exception is logged and play goes on.
    /// </summary>
    static void Call(object script, string method, params object[] args)
    {
        try
        {
            script.GetType().GetMethod(method, Declared).Invoke(script, args);
        }
        catch (TargetInvocationException e)
        {
            // Only exceptions thrown inside the invoked method land here; the message is printed
            // and the rest of the frame still runs.
            Console.WriteLine("Exception: " + e.InnerException.Message);
        }
    }

    /// <summary>
    /// Does what one line of input asks, then runs one frame.
    /// </summary>
    public void Run(string line)
    {
        var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        var word = words.Length > 0 ? words[0] : "";
        // A button press is a public method declared on menu or ads whose name is exactly the
        // first word; menu is searched first, and private methods such as Start cannot be called
        // this way.
        var clicked = new MonoBehaviour[] { menu, ads }.FirstOrDefault(
            s => s.GetType().GetMethod(word, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly) != null);
        float seconds;
        if (clicked != null)
        {
            Call(clicked, word);
        }
        else if (line == "escape")
        {
            // The whole line must be exactly escape; the key stays down for this line's frame
            // only, as Frame clears it after the Updates.
            Input.down.Add(KeyCode.Escape);
        }
        else if (word == "wait" && words.Length == 2
            && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            // "wait 0.5" moves the clock 0.5 at timeScale 1 and not at all at timeScale 0; due
            // Invokes then run before this line's frame.
            Time.time += seconds * Time.timeScale;
            menu.RunDueInvokes();
            ads.RunDueInvokes();
            car.RunDueInvokes();
        }
        else if (word == "hit" && words.Length == 3)
        {
            // "hit waypoints 15" gives the car a Collider on a new object named 15 and tagged
            // waypoints.
            Call(car, "OnTriggerEnter", new Collider { gameObject = new GameObject(words[2]) { tag = words[1] } });
        }
        else
        {
            Console.WriteLine("unknown: " + line);
        }
        Frame();
    }

    void Frame()
    {
        Call(ads, "Update");
        Call(menu, "Update");
        Call(car, "Update");
        Input.down.Clear();
        // Active objects print in creation order, and prefs print in key order because saved is a
        // SortedDictionary.
        Console.WriteLine("active: " + string.Join(" ", objects.Where(o => o.Value.activeInHierarchy).Select(o => o.Value.name)));
        Console.WriteLine("texts: " + string.Join(", ", texts.Select(
            t => t.Key + " \"" + t.Value.text + "\"" + (t.Value.enabled ? "" : " (disabled)"))));
        Console.WriteLine("prefs: " + string.Join(" ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
        Console.WriteLine("engine: AudioListener.pause " + AudioListener.pause + ", Time.timeScale " + Time.timeScale
            + ", Screen.sleepTimeout " + Screen.sleepTimeout);
        Console.WriteLine("car: waypoint " + car.myCurrentWayPoint + ", lap " + car.myCurrentLap + ", distance "
            + car.totalDistanceTravelled + ", CarPosition.lapscount " + CarPosition.lapscount);
    }

    public static void Main(string[] args)
    {
        var host = new Host(args);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            host.Run(line);
        }
    }
}
