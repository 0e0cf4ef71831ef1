// The example host: it plays the part of the Unity editor and player for the game's scripts. It builds the
// two scenes as the editor would have saved them, runs frames, and turns typed commands into the mouse
// presses a player would make. Usage: Example [word pool file]; commands on standard input.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the game's scripts through the Engine stub: Main reads commands, Command turns each into
/// mouse messages or button calls and then runs frames, and the tests call Open, Command, Letter
/// and plates directly.
/// </summary>
public static class Host {

    /// <summary>
    /// Used for both the board's serialized sizes and the printout, so the grid and Show always
    /// agree on 15 by 15.
    /// </summary>
    public const int size = 15; // rows = cols
    public static string wordpoolfile = Path.Combine(AppContext.BaseDirectory, "wordpool.txt");
    /// <summary>
    /// Refilled every time scene 1 is built, so it always holds the twelve plates of the current
    /// board; Show and the tests read it.
    /// </summary>
    public static readonly GameObject[] plates = new GameObject[12];

    public static void Main(string[] args) {
        // The pool file is only read when scene 1 is built, so a bad path fails on play, not here.
        if (args.Length > 0) wordpoolfile = args[0];
        // Open also runs one frame, so the Play button's Start has run before the first command is
        // read.
        Open(0);
        Console.WriteLine("Word find: type play");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null) Command(line);
    }

    public static void Open(int scene) {
        Engine.scenes = new Action[] { Loading, WordFind };
        Engine.Load(scene);
        Engine.Frame();
    }

    public static void Command(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "") {
            case "play":
                Button("Play")?.GetComponent<startgame>().FadeAnimation();
                // Runs frames until the scene changes, for at most 3 / 0.02 = 150 frames (three
                // seconds on the fixed clock), so a load that never comes cannot hang the host.
                for (int i = 0; Engine.scene == 0 && i < 3 / Engine.step; i++) Engine.Frame();
                break;
            // A drag with more or fewer than two cell names falls through to the help text.
            case "drag" when words.Length == 3:
                var from = Letter(words[1]);
                var to = Letter(words[2]);
                if (from == null || to == null) {
                    Console.WriteLine("no such cell: name it row-col, as the board shows");
                    return;
                }
                // The press flags the mouse button for this frame only, and the release goes to
                // the first cell. Only the two end cells get messages; the cells in between are
                // never entered.
                Engine.Press(from);
                Engine.Enter(to);
                Engine.Release(from);
                break;
            case "restart":
                Button("Restart")?.GetComponent<Restart>().RestartGame("wordfind");
                break;
            case "quit":
                Button("Quit")?.GetComponent<Quit>().QuitGame();
                break;
            case "ad":
                var ad = Button("Ad");
                // The press comes first so that Input.GetMouseButtonDown(0) is true while ShowAd
                // runs; a bare ShowAd call logs nothing (see the tests).
                if (ad != null) {
                    Engine.Press(ad);
                    ad.GetComponent<admanager>().ShowAd();
                }
                break;
            default:
                Console.WriteLine("commands: play, drag R-C R-C, restart, quit, ad");
                // Unknown input returns before any frame runs, so the game state is untouched.
                return;
        }
        Engine.Frame(); // a scene loads at the end of a frame, and starts in the next
        Engine.Frame();
        Show();
    }

    static GameObject Button(string name) {
        // Find skips inactive objects, so the Restart and Quit buttons count as absent until the
        // level-complete menu is shown.
        var button = GameObject.Find(name);
        if (button == null) Console.WriteLine("there is no " + name + " button to press here");
        return button;
    }

    /// <summary>
    /// Cells are named row-col; the letter's TextMesh is on the cell or one of its children, and
    /// that object is the one that gets the mouse messages. Gives null for a name with no active
    /// cell.
    /// </summary>
    public static GameObject Letter(string cell) => GameObject.Find(cell)?.GetComponentInChildren<TextMesh>()?.gameObject;

    // the word find as the screen shows it: row 14 on top, then the plates
    static void Show() {
        // Prints nothing in the loading scene or once Quit has set the flag.
        if (Engine.scene != 1 || Engine.quit) return;
        Console.Write("   ");
        for (int col = 0; col < size; col++) Console.Write($"{col,3}");
        Console.WriteLine();
        for (int row = size - 1; row >= 0; row--) {
            Console.Write($"{row,3}");
            for (int col = 0; col < size; col++) Console.Write($"{Letter(row + "-" + col).GetComponent<TextMesh>().text,3}");
            Console.WriteLine();
        }
        foreach (var plate in plates) {
            var text = plate.GetComponent<TextMesh>();
            // A found word is recognised only by its plate's font name.
            Console.WriteLine(text.font?.name == "BPtypewriteStrikethrough" ? "  -" + text.text + "-  struck through" : "  " + text.text);
        }
        if (GameObject.Find("levelcomplete") != null) Console.WriteLine("LEVEL COMPLETE");
    }

    // scene 0: the Play button, with its fade hidden
    static void Loading() {
        var fade = new GameObject { name = "fade" };
        // The fade starts hidden, so Find("fade") gives null until the Play button activates it.
        fade.SetActive(false);
        new GameObject { name = "Play" }.AddComponent<startgame>().fade = fade;
    }

    // scene 1: the grid with its prefabs and word pool, the plates, the level-complete menu, the ad button
    static void WordFind() {
        var highlighter = new GameObject { name = "highlighter", tag = "Highlighter" };
        highlighter.AddComponent<SpriteRenderer>();
        var tile = new GameObject { name = "tile" };
        tile.AddComponent<TextMesh>();
        tile.AddComponent<MeshRenderer>();
        var input = tile.AddComponent<InputController>();
        input.HLerPink = new Material { name = "pink" };
        input.HLerYellow = new Material { name = "yellow" };
        input.HLerGreen = new Material { name = "green" };
        input.HLerPurple = new Material { name = "purple" };
        input.HLerBlue = new Material { name = "blue" };
        input.strikethroughmat = new Material { name = "strikethrough" };
        // Prefab takes the template out of the scene, so Find, tag searches and Start or Update
        // never reach it; only its copies take part.
        input.highlighter = Engine.Prefab(highlighter);
        // Each load makes new plates; the old ones left the scene with the previous Load.
        for (int i = 0; i < plates.Length; i++) {
            plates[i] = new GameObject { name = "Word" + i };
            plates[i].AddComponent<TextMesh>();
            plates[i].AddComponent<MeshRenderer>();
        }
        var board = new GameObject { name = "grid" }.AddComponent<grid>();
        // The grid's fields are private, so they are set through reflection, as the editor would
        // set them.
        Serialize(board, "rows", size);
        Serialize(board, "cols", size);
        Serialize(board, "gridSize", new Vector2(size, size));
        Serialize(board, "cellSprite", new Sprite { bounds = new Bounds { size = new Vector3(1, 1, 0) } });
        board.tileprefab = Engine.Prefab(tile);
        // Read from disk each time the scene is built; a missing file throws here.
        board.wordpool = new TextAsset(File.ReadAllText(wordpoolfile));
        var menu = new GameObject { name = "levelcomplete" };
        // Both buttons are children of the menu, so they are inactive in the hierarchy, and
        // neither started nor findable, until the menu is activated.
        new GameObject { name = "Restart" }.AddComponent<Restart>().gameObject.transform.parent = menu.transform;
        new GameObject { name = "Quit" }.AddComponent<Quit>().gameObject.transform.parent = menu.transform;
        menu.SetActive(false);
        new GameObject { name = "winconditions" }.AddComponent<winconditions>().levelcomplete = menu;
        new GameObject { name = "Ad" }.AddComponent<admanager>();
    }

    // what the editor's serializer does for a private [SerializeField]
    static void Serialize(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
