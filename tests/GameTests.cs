// The game's jobs, through the example's scenes as the host joins the scripts. The scripts keep their state
// in statics, so the tests (one class) run one at a time, and each sets what it needs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

    // scene 1 after its first frame, with the count a new game starts from
    static void NewBoard() {
        grid.WordCount = 0;
        Host.Open(1);
    }

    static string Letter(int row, int col) => GameObject.Find(row + "-" + col)?.GetComponentInChildren<TextMesh>().text;

    // the first and the last cell of a straight line of letters that reads word, or null
    static string[] Locate(string word) {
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
        for (int i = 0; i < 1.9f / Engine.step; i++) Engine.Frame();
        Assert.Equal(0, Engine.scene);
        for (int i = 0; i < 0.2f / Engine.step; i++) Engine.Frame();
        Assert.Equal(1, Engine.scene);
    }

    [Fact]
    public void NewBoardLaysTwelveDistinctPoolWordsInStraightLines() {
        NewBoard();
        var pool = File.ReadAllText(Host.wordpoolfile).ToUpper().Split(';');
        var words = Host.plates.Select(p => p.GetComponent<TextMesh>().text).ToArray();
        Assert.Equal(12, words.Distinct().Count());
        Assert.All(words, word => Assert.Contains(word, pool));
        Assert.Equal(12, grid.WordCount);
        Assert.NotNull(Letter(14, 14));
        Assert.Null(Letter(15, 0));
        Assert.All(words, word => Assert.NotNull(Locate(word)));
    }
}
