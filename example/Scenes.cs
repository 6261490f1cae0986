// The game's four scenes in build order, built in code as the scene files would hold them: the
// real classes of src/, their fields set and handed to each other, and the UI buttons wired to
// their methods. Materials and sprites are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using calculateProg;
using tabletText;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The UI buttons on a panel: a button's name and the method its click calls.</summary>
public class Buttons : Component
{
    /// <summary>
    /// Filled by AddButtons and read by Program's press command. A button name given twice keeps
    /// its last action.
    /// </summary>
    public readonly Dictionary<string, Action> onClick = new Dictionary<string, Action>();
}

public static class Scenes
{
    /// <summary>
    /// The index in this array is the build index: 0 main menu, 1 game, 2 game over, 3 victory.
    /// Engine.Load calls the builder for the requested index.
    /// </summary>
    public static readonly Action[] BuildOrder = { MainMenu, Game, GameOver, Victory };

    /// <summary>
    /// The index of a zone here is also its index in Tasks and gives its x position, 6 times the
    /// index.
    /// </summary>
    public static readonly string[] Zones = { "Start", "Park", "Market", "Shop" };

    /// <summary>Each zone's tasks: first term, difference, n, and whether the sum of n terms is asked.</summary>
    public static readonly (int first, int difference, int n, bool sum)[][] Tasks =
    {
        new[] { (2, 3, 4, false), (1, 2, 5, true), (5, 5, 3, false), (3, 4, 3, true) },
        new[] { (4, 2, 5, false), (2, 2, 4, true), (10, 5, 3, false) },
        new[] { (7, 3, 6, false), (1, 1, 10, true), (6, 4, 4, false) },
        new[] { (3, 7, 5, false), (5, 5, 4, true), (20, 10, 8, false) },
    };

    /// <summary>
    /// The nth term comes from calculateAN. For a sum task, that term is passed to calculateSN
    /// together with n and the first term.
    /// </summary>
    public static int Answer((int first, int difference, int n, bool sum) task)
    {
        var progression = new CalculateProgression();
        int term = progression.calculateAN(task.n, task.first, task.difference);
        return task.sum ? progression.calculateSN(task.n, task.first, term) : term;
    }

    /// <summary>
    /// (1, 2, 5, true) reads "a1 = 1, d = 2: find S5".
    /// </summary>
    public static string Question((int first, int difference, int n, bool sum) task) =>
        $"a1 = {task.first}, d = {task.difference}: find {(task.sum ? "S" : "a")}{task.n}";

    /// <summary>
    /// These are shared: Plain is both the tables' material and the selection's default, and Green
    /// serves the answer button, the screen and the light.
    /// </summary>
    static readonly Material Plain = new Material("plain");
    static readonly Material Green = new Material("green");
    static readonly Material Red = new Material("red");

    static void MainMenu()
    {
        // The load and controls panels start inactive. The four top-level buttons sit on the menu
        // object itself.
        var menu = Make("MainMenu").AddComponent<MainMenu1>();
        menu.loadMenuUI = Panel("LoadPanel", ("Load", menu.load), ("Back", menu.leaveLoadMenu));
        menu.controlsMenuUI = Panel("ControlsPanel", ("Back", menu.leaveControlsMenu));
        AddButtons(menu.gameObject, ("NewGame", menu.NewGame), ("LoadGame", menu.LoadGame), ("Options", menu.Options), ("Quit", menu.QuitGame));
    }

    static void Game()
    {
        var player = Make("Player").AddComponent<Movement>();
        // The camera is a separate object at eye height, not a child of the player; it is linked
        // only through the fields set below.
        var cam = Make("Main Camera", 0, 1.6f, 0);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        player.Camera = cam;
        var cameras = cam.AddComponent<Cameras>();
        cameras.player = cameras.Player = player.gameObject;
        cameras.tableRotation = Quaternion.identity;
        cameras.hpModel = Make("Hearts").AddComponent<Image>();
        cameras.hpModel2 = Make("MoreHearts").AddComponent<Image>();
        // The sprites keep the order given here.
        cameras.hpSprite = new[] { "one heart", "two hearts", "three hearts", "no hearts" }.Select(name => new Sprite(name)).ToArray();
        var selection = cam.AddComponent<Selection>();
        // Private fields are set by reflection, since only a scene file could set them otherwise.
        Serialize(selection, "highlightMaterial", new Material("highlight"));
        Serialize(selection, "defaultMaterial", Plain);

        var save = Make("SaveGame").AddComponent<SaveScript>();
        save.player = player.gameObject;
        save.Cam = cam;
        var pause = Make("PauseScreen").AddComponent<PauseMenuOpen1>();
        cameras.PauseScreen = pause.gameObject;
        pause.Player = player.gameObject;
        pause.Cam = cam;
        pause.pausedMenuUI = Panel("PausePanel", ("Resume", pause.Resume), ("Save", pause.saveMenu), ("Load", pause.loadMenu),
            ("Controls", pause.controls), ("NewGame", pause.newGame), ("Quit", pause.quitGame));
        // The save and load panels call SaveScript, while their Back buttons call the pause menu.
        pause.saveMenuUI = Panel("SavePanel", ("SaveGame", save.saveGame), ("Back", pause.backToMenuSave));
        pause.loadMenuUI = Panel("LoadPanel", ("LoadGame", save.loadGame), ("Back", pause.backToMenuLoad));
        pause.controlsMenuUI = Panel("ControlsPanel", ("Back", pause.backToMenuControls));

        // Zone k stands at x = 6k: its table 3 units ahead (+z), its sign 2 units right of the table.
        var tables = Enumerable.Range(0, 4).Select(zone => Table(zone, cam)).ToArray();
        // A single crosshair object is shared by all four signs' readers.
        var crosshair = Make("Crosshair");
        for (int zone = 0; zone < 4; zone++)
        {
            var sign = Box(Zones[zone] + "Sign", 6 * zone + 2, 1.6f, 2, new Vector3(1, 1, 0.1f));
            // The tag is set before Reader is added, and each sign is a Box, so a ray can hit it.
            sign.tag = "Readable";
            var reader = sign.AddComponent<Reader>();
            // Index k is read once k tasks are done; the panel holds the first task until then.
            reader.text = Tasks[zone].Select(Question).Append("All tasks here are done").ToArray();
            // One spot per text, stepping 0.25 along z: zone 1, index 2 gives (8, 1.6, 2.5). There
            // are one more than the zone's task count.
            reader.locations = Enumerable.Range(0, reader.text.Length).Select(index => new Vector3(6 * zone + 2, 1.6f, 2 + 0.25f * index)).ToArray();
            reader.rotations = reader.text.Select(text => Quaternion.identity).ToArray();
            reader.regionScreen = tables[zone].gameObject;
            // The text object starts hidden, already showing the first question.
            reader.textObject = Make(Zones[zone] + "SignText", active: false);
            reader.textUI = reader.textObject.AddComponent<TextMeshProUGUI>();
            reader.textUI.text = reader.text[0];
            reader.Cam = cam;
            reader.vidusSuds = crosshair;
        }
        (save.scStart, save.scParks, save.scTirgus, save.scVeikals) = (tables[0].gameObject, tables[1].gameObject, tables[2].gameObject, tables[3].gameObject);

        // The arrow hangs above the start table at (0, 1, 3), and its Offset raises it a further
        // 0.3.
        var arrow = Make("Arrow", 0, 2.4f, 3).AddComponent<StarterArrowMovement>();
        arrow.Offset = new Vector3(0, 0.3f, 0);
        arrow.starterGO = tables[0].gameObject;
        arrow.me = arrow.gameObject;
        // The door stands at x = 3, between the start zone and the park. It is thin along x, and
        // its Offset is 2 along z.
        var startDoor = Make("StartDoor", 3, 1, 0).AddComponent<DoorMove>();
        startDoor.transform.localScale = new Vector3(0.1f, 2, 1.5f);
        startDoor.Offset = new Vector3(0, 0, 2);
        startDoor.starterGO = tables[0].gameObject;
        // The exit door is at x = 22, past the shop table at x = 18. FinalDoor and DoorPressing
        // share it and get only the park, market and shop tables.
        var exitDoor = Box("ExitDoor", 22, 1.6f, 0, new Vector3(1, 1, 1));
        exitDoor.tag = "finale";
        var finalDoor = exitDoor.AddComponent<FinalDoor>();
        finalDoor.Offset = new Vector3(0.5f, 0, 0);
        finalDoor.me = exitDoor;
        var pressing = exitDoor.AddComponent<DoorPressing>();
        (finalDoor.parkGO, finalDoor.marketGO, finalDoor.shopGO) = (pressing.parkGO, pressing.marketGO, pressing.shopGO) =
            (tables[1].gameObject, tables[2].gameObject, tables[3].gameObject);

        // Both hands share one point and turn about z. The minute hand's speed is twelve times the
        // hour hand's.
        var minuteHand = Make("MinuteHand", -2, 2.5f, 3.5f).AddComponent<Clock>();
        (minuteHand.speed, minuteHand.ifZ) = (-6, true);
        var hourHand = Make("HourHand", -2, 2.5f, 3.5f).AddComponent<Clock>();
        (hourHand.speed, hourHand.ifZ) = (-0.5f, true);
        var taskText = Make("TaskText").AddComponent<TaskText>();
        taskText.textPanel = Make("TaskPanel", active: false);
        taskText.textUI = taskText.textPanel.AddComponent<Text>();
    }

    static Screens Table(int zone, GameObject cam)
    {
        string name = Zones[zone];
        float x = 6 * zone;
        // For zone 2, x = 12 and the box spans y 0 to 2 and z 2.5 to 3.5.
        var table = Box(name, x, 1, 3, new Vector3(1, 2, 1));
        table.tag = "Table";
        table.AddComponent<Renderer>().material = Plain;
        var screen = table.AddComponent<Screens>();
        screen.Count = Tasks[zone].Length;
        // Built in the same order as the sign's questions, so answer k matches question k.
        screen.Answers = Tasks[zone].Select(Answer).ToArray();
        screen.green = Green;
        screen.darkGreen = new Material("dark green");
        screen.Player = cam;
        // The viewing spot is 1.4 units in front of the table's centre (z 1.6 against 3), at a
        // height of 1.2.
        screen.CamPos = new Vector3(x, 1.2f, 1.6f);
        screen.tableRotation = Quaternion.identity;
        // This box spans z 2.35 to 2.45, just in front of the table's near face at 2.5. The answer
        // text and the counter sit at 2.45.
        screen.Button = Box(name + "Button", x, 1.2f, 2.4f, new Vector3(0.2f, 0.2f, 0.1f));
        screen.Button.AddComponent<Renderer>().material = Green;
        screen.textBlock = Make(name + "Answer", x, 1.6f, 2.45f).AddComponent<TextMeshPro>();
        screen.counterText = Make(name + "Counter", x + 0.4f, 1.6f, 2.45f).AddComponent<TextMeshPro>();
        screen.Reactable = Make(name + "Light", x + 0.4f, 1.2f, 2.45f);
        // The light starts with the "off" material. ReactionAnswer's private red and green are set
        // by reflection.
        screen.Reactable.AddComponent<Renderer>().material = new Material("off");
        var light = screen.Reactable.AddComponent<ReactionAnswer>();
        Serialize(light, "red", Red);
        Serialize(light, "green", Green);
        return screen;
    }

    static void GameOver()
    {
        Make("GameOver").AddComponent<GameOverScript>().gameObject.AddComponent<TextMeshProUGUI>().text = "Game over. Enter: main menu";
    }

    static void Victory()
    {
        Make("Victory").AddComponent<VictoryScreenMenu>().gameObject.AddComponent<TextMeshProUGUI>().text = "You won! Enter: main menu";
    }

    /// <summary>
    /// A new GameObject adds itself to Engine.objects, so it belongs to the scene being built. An
    /// inactive one is skipped by frames, by Show and by ray casts.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var made = new GameObject(name);
        made.transform.position = new Vector3(x, y, z);
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The collider makes the object a target for Physics.Raycast, with a box as large as the
    /// scale: a sign is 1 by 1 by 0.1.
    /// </summary>
    static GameObject Box(string name, float x, float y, float z, Vector3 size)
    {
        var box = Make(name, x, y, z);
        box.transform.localScale = size;
        box.AddComponent<BoxCollider>();
        return box;
    }

    /// <summary>
    /// A panel starts hidden until one of the scripts given it activates it.
    /// </summary>
    static GameObject Panel(string name, params (string name, Action action)[] buttons) => AddButtons(Make(name, active: false), buttons);

    static GameObject AddButtons(GameObject panel, params (string name, Action action)[] buttons)
    {
        var onClick = panel.AddComponent<Buttons>().onClick;
        foreach (var button in buttons) onClick[button.name] = button.action;
        return panel;
    }

    // A private field that the scene file sets, as [SerializeField] lets it.
    static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
