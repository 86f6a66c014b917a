// Plays the Unity host's part: builds the levels, runs frames from typed lines, prints a status line after each.
using System;
using System.Linq;
using UnityEngine;

// The menu is level 0; level holds the objects of whichever level is current.
var level = Host.Load(0);
string line;
// Stops at end of input or once Application.Quit has set quitting.
while (!Application.quitting && (line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // A line that is one integer runs that many frames, so "0" only prints the status; any other
    // line runs one frame.
    for (int i = words is [var n] && int.TryParse(n, out var frames) ? frames : 1; i > 0 && !Application.quitting; i--)
    {
        int loaded = Application.loadedLevel;
        Host.Frame(level, words is ["esc"] ? KeyCode.Escape : null, words is ["click", var x, var y] ? new Vector2(float.Parse(x), float.Parse(y)) : null);
        // Comparing with the level before the frame catches a LoadLevel made during it, so later
        // frames run on the new level.
        if (Application.loadedLevel != loaded) level = Host.Load(Application.loadedLevel);
    }
    // The race's first object is a car with no AudioSource, so null picks the race line.
    var music = level[0].GetComponent<AudioSource>();
    Console.WriteLine(music != null
        ? $"level 0: listener volume {AudioListener.volume} pause {AudioListener.pause}, music volume {music.volume:0.##} pitch {music.pitch:0.###}"
        : "level 1: " + string.Join(", ", level[..3].Select(car => $"{car.name} controls {(car.GetComponent<CarControl>().enabled ? "on" : "off")} {car.rigidbody.constraints}")));
}
if (!Application.quitting) Application.Quit();

public static class Host
{
    // Builds a level as its scene would, then sets the screen size (Unity lets it be read from Start on) and calls Start.
    public static GameObject[] Load(int index)
    {
        // Set before building so the value is right when tests call Load directly; any index but 0
        // builds the race.
        Application.loadedLevel = index;
        var level = index == 0 ? Menu() : Race();
        Screen.width = 800;
        Screen.height = 480;
        Call(level, "Start");
        return level;
    }

    static GameObject[] Menu()
    {
        var menuObject = new GameObject { name = "Menu" };
        menuObject.AddComponent<AudioSource>();
        var menu = menuObject.AddComponent<Menu>();
        // Each name must be a public Menu field or SetValue throws on a null; textures are named
        // after their field so draw lines show it.
        foreach (var field in "spalsh texQuit settingDialog Sound slider InerSlider Music BG title Needle".Split())
            typeof(Menu).GetField(field).SetValue(menu, new Texture2D { name = field });
        menu.mySkin = new GUISkin { customStyles = Enumerable.Range(0, 18).Select(i => new GUIStyle()).ToArray() };
        menu.FontSize = new GUIStyle();
        return new[] { menuObject };
    }

    static GameObject[] Race()
    {
        // Indices 0 to 2 are the cars and 3 the counter, as Program and the tests index them.
        var race = new[] { Car("Car"), Car("Pouche"), Car("Audi"), new GameObject { name = "Counter" } };
        var counter = race[3].AddComponent<Counter>();
        counter.Car = race[0].GetComponent<CarControl>();
        counter.Pouche = race[1].GetComponent<CarControl>();
        counter.Audi = race[2].GetComponent<CarControl>();
        return race;
    }

    static GameObject Car(string name)
    {
        var car = new GameObject { name = name };
        car.AddComponent<Rigidbody>();
        // The left side is evaluated first, so CarControlsEnabling precedes CarControl and Call
        // reaches it first.
        car.AddComponent<CarControlsEnabling>().carControls = car.AddComponent<CarControl>();
        return car;
    }

    // One frame: Update on each enabled behaviour, then an OnGUI pass with no rotation in force.
    public static void Frame(GameObject[] level, KeyCode? key = null, Vector2? click = null)
    {
        // A key or click lasts one frame, as the next Frame call overwrites it, by default with
        // null.
        Input.key = key;
        Input.click = click;
        Time.deltaTime = 1 / 60f;
        Call(level, "Update");
        GUIUtility.angle = 0;
        Call(level, "OnGUI");
    }

    static void Call(GameObject[] level, string method)
    {
        // Where is lazy, so a behaviour disabled by an earlier one in the same pass is skipped;
        // GetMethod sees public methods only, and a type without the method is passed over.
        foreach (var behaviour in level.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(b => b.enabled))
            behaviour.GetType().GetMethod(method)?.Invoke(behaviour, null);
    }
}
