// The game's jobs, through the example's scenes as the host joins the scripts. The scripts keep their state
// in statics, so the tests (one class) run one at a time, and each sets what it needs.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// xUnit runs the tests of one class one after another, which these tests need because the scripts
/// and the Engine keep their state in statics.
/// </summary>
public class GameTests {

    // scene 1 after its first frame, with the statics a new game starts from
    static void NewBoard() {
        // A fresh board leaves WordCount at 12, so these are cleared before Open builds scene 1
        // and runs its first frame.
        grid.WordCount = 0;
        InputController.wordplatelist.Clear();
        InputController.wordarray = null;
        Host.Open(1);
    }

    // the level-complete menu, as winconditions shows it, with its buttons started
    static void Complete() {
        // With the count at zero, winconditions shows the menu in the first frame's Update, and
        // the second frame runs the Start of the Restart and Quit buttons, now active.
        grid.WordCount = 0;
        Engine.Frame();
        Engine.Frame();
    }

    static void Drag(string word) {
        // Locate gives null for a word not on the board, and the indexing then throws.
        var cells = Locate(word);
        Host.Command("drag " + cells[0] + " " + cells[1]);
    }

    static string Log(Action action) {
        var console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>
    /// Gives null outside the board, which is how Locate rejects lines that run off the edge.
    /// </summary>
    static string Letter(int row, int col) => Host.Letter(row + "-" + col)?.GetComponent<TextMesh>().text;

    // the first and the last cell of a straight line of letters that reads word, or null
    static string[] Locate(string word) {
        // n is the offset of the last letter; for CAT read rightwards from 0-0, the ends are 0-0
        // and 0-2.
        int n = word.Length - 1;
        for (int row = 0; row < Host.size; row++)
            for (int col = 0; col < Host.size; col++)
                for (int dr = -1; dr <= 1; dr++)
                    for (int dc = -1; dc <= 1; dc++)
                        if ((dr != 0 || dc != 0) && Enumerable.Range(0, word.Length).All(k => Letter(row + dr * k, col + dc * k) == word[k].ToString()))
                            return new[] { row + "-" + col, (row + dr * n) + "-" + (col + dc * n) };
        return null;
    }

    [Fact]
    public void PlayShowsTheFadeAndLoadsTheWordFindTwoSecondsLater() {
        Host.Open(0);
        Assert.Null(GameObject.Find("fade"));
        GameObject.Find("Play").GetComponent<startgame>().FadeAnimation();
        Assert.NotNull(GameObject.Find("fade"));
        // 95 frames give 1.9 seconds on the fixed clock, not yet enough for the load; the next ten
        // frames take the clock past two seconds.
        for (int i = 0; i < 1.9f / Engine.step; i++) Engine.Frame();
        Assert.Equal(0, Engine.scene);
        for (int i = 0; i < 0.2f / Engine.step; i++) Engine.Frame();
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void NewBoardLaysTwelveDistinctPoolWordsInStraightLines() {
        NewBoard();
        // The plates must hold upper-cased entries of the semicolon-separated pool.
        var pool = File.ReadAllText(Host.wordpoolfile).ToUpper().Split(';');
        var words = Host.plates.Select(p => p.GetComponent<TextMesh>().text).ToArray();
        Assert.Equal(12, words.Distinct().Count());
        Assert.All(words, word => Assert.Contains(word, pool));
        Assert.Equal(12, grid.WordCount);
        // Cell 14-14 exists and 15-0 does not, so the board ends at index 14.
        Assert.NotNull(Letter(14, 14));
        Assert.Null(Letter(15, 0));
        Assert.All(words, word => Assert.NotNull(Locate(word)));
        // words of up to eight letters, board after board: none runs past the grid, none waits for room for ever
        var longwords = Path.GetTempFileName();
        File.WriteAllText(longwords, "elephant;mountain;computer;hospital;apple;river;stone;cloud;garden;window;candle;forest");
        var wordpoolfile = Host.wordpoolfile;
        Host.wordpoolfile = longwords;
        try {
            for (int i = 0; i < 100; i++) {
                bool laid = false;
                // The board is laid on another task with a five-second limit, so a board that
                // never finishes fails the test instead of hanging it. Output is captured because
                // the Engine logs script exceptions instead of throwing them.
                Assert.DoesNotContain("Exception", Log(() => laid = Task.Run(NewBoard).Wait(5000)));
                Assert.True(laid, "the board is still being laid");
            }
        } finally {
            Host.wordpoolfile = wordpoolfile;
            File.Delete(longwords);
        }
        Assert.All(Host.plates, plate => Assert.NotNull(Locate(plate.GetComponent<TextMesh>().text)));
    }

    [Fact]
    public void DraggingOverAWordEitherWayStrikesItsPlateAndOverANonWordChangesNothing() {
        NewBoard();
        var cube = Host.Letter("0-0");
        // A click on one cell with no enter in between.
        Engine.Press(cube); // a click before any drag: one letter, no plate's word
        Engine.Release(cube);
        Engine.Frame();
        Assert.Empty(GameObject.FindGameObjectsWithTag("OriginHighlighter"));
        Host.Command("drag 0-0 0-1"); // two letters: no plate's word
        Assert.Equal(12, grid.WordCount);
        Assert.All(Host.plates, plate => Assert.Null(plate.GetComponent<TextMesh>().font));
        Assert.Empty(GameObject.FindGameObjectsWithTag("Highlighter"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("OriginHighlighter"));
        Assert.Null(cube.GetComponentInChildren<SpriteRenderer>());
        for (int i = 0; i < 2; i++) {
            var text = Host.plates[i].GetComponent<TextMesh>();
            var cells = Locate(text.text);
            // The second word is dragged from its last letter to its first.
            if (i == 1) Array.Reverse(cells); // from its end to its start
            Host.Command("drag " + cells[0] + " " + cells[1]);
            Assert.Equal("BPtypewriteStrikethrough", text.font?.name);
            Assert.Equal("strikethrough", Host.plates[i].GetComponent<MeshRenderer>().material.name);
            Assert.Equal(11 - i, grid.WordCount);
            foreach (var cell in cells) {
                var highlighter = Host.Letter(cell).GetComponentInChildren<SpriteRenderer>();
                Assert.Equal("Untagged", highlighter.gameObject.tag);
            }
        }
        // Unity calls the letter cubes' Updates in no set order: here the last cube's sees the release first
        var ends = Locate(Host.plates[2].GetComponent<TextMesh>().text);
        Engine.Press(Host.Letter(ends[0]));
        Engine.Enter(Host.Letter(ends[1]));
        Engine.Release(Host.Letter(ends[0]));
        // The private Update of the 14-14 cube runs right after the release and before any frame;
        // the count still drops to 9, so the word is taken.
        typeof(InputController).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Host.Letter("14-14").GetComponent<InputController>(), null);
        Assert.Equal(9, grid.WordCount);
    }

    [Fact]
    public void TwoDigitCellNamesSelectTheLettersBetween() {
        NewBoard();
        // A diagonal from 12-3 to 3-12 (dr -1, dc 1, n 9, ten letters) and a leftward row from
        // 12-13 to 12-3 (n 10, eleven letters), both with two-digit names at each end.
        foreach (var (from, to) in new[] { ((12, 3), (3, 12)), ((12, 13), (12, 3)) }) {
            int dr = Math.Sign(to.Item1 - from.Item1), dc = Math.Sign(to.Item2 - from.Item2);
            int n = Math.Max(Math.Abs(to.Item1 - from.Item1), Math.Abs(to.Item2 - from.Item2));
            var letters = string.Concat(Enumerable.Range(0, n + 1).Select(k => Letter(from.Item1 + dr * k, from.Item2 + dc * k)));
            Host.Command($"drag {from.Item1}-{from.Item2} {to.Item1}-{to.Item2}");
            Assert.Equal(letters, InputController.selectedword);
        }
    }

    [Fact]
    public void LevelCompleteMenuPopsUpOnceTheLastWordIsFound() {
        NewBoard();
        foreach (var plate in Host.plates) {
            // The menu must stay hidden until the last plate's word is dragged.
            Assert.Null(GameObject.Find("levelcomplete"));
            Drag(plate.GetComponent<TextMesh>().text);
        }
        Assert.NotNull(GameObject.Find("levelcomplete"));
    }

    [Fact]
    public void RestartShowsTheVideoAdThenANewBoard() {
        NewBoard();
        // Clearing the flag shows that Restart's Start is what initialises ads.
        Advertisement.isInitialized = false; // Restart's own Start initialises them
        Complete();
        var log = Log(() => Host.Command("restart"));
        Assert.Contains("Advertisement: showing the \"video\" ad", log);
        Assert.Equal(12, grid.WordCount);
        Assert.Null(GameObject.Find("levelcomplete"));
        Assert.All(Host.plates, plate => Assert.Null(plate.GetComponent<TextMesh>().font));
    }

    [Fact]
    public void QuitStopsTheHost() {
        NewBoard();
        Complete();
        Host.Command("quit");
        Assert.True(Engine.quit);
        // Reset so later tests, which share the static, are not stopped.
        Engine.quit = false;
    }

    [Fact]
    public void AdShowsTheVideoOnAPressOnceAdsAreInitialised() {
        NewBoard();
        Assert.Contains("Advertisement: showing the \"video\" ad", Log(() => Host.Command("ad")));
        Advertisement.isInitialized = false;
        // Without initialisation the press gives that message instead of the ad.
        Assert.Contains("something not right here.", Log(() => Host.Command("ad")));
        Assert.Equal("", Log(() => GameObject.Find("Ad").GetComponent<admanager>().ShowAd())); // no press
    }
}
