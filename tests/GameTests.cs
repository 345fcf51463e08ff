/*
 * These xUnit tests play word sequences through Game and check the console text the scripts and
 * Seen print. Each test's constructor starts a new run at the title screen. It then deletes
 * highScore.pref, so the stored high score starts empty, and captures everything printed
 * afterwards. Saw checks that texts appear in the given order, and Count counts how many times a
 * text appears.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class GameTests {
    readonly StringWriter printed = new();
    public GameTests() {
        Begin();
        File.Delete("highScore.pref");
        Console.SetOut(printed);
    }
    /// <summary>
    /// Splitting on the text gives one more piece than there are matches: "a b a" split on "a"
    /// gives 3 pieces, so Count returns 2.
    /// </summary>
    int Count(string text) => printed.ToString().Split(text).Length - 1;
    void Saw(params string[] texts) {
        int at = 0;
        // Each search starts where the previous text was found, not after it. So the texts must
        // appear in order, and two texts can match at the same place. A failing assert names the
        // missing text.
        foreach (var text in texts) Assert.True((at = printed.ToString().IndexOf(text, at)) >= 0, text);
    }

    [Theory]
    [InlineData("click wait click", "t=0.5 start image, rider at (0, 0, 0)", "score 0 hidden, camera (0, 1.1, -10)\n", "t=0.75 rider", "velocity (1.1, 1.5) AnimState 1, score 0,")]
    [InlineData("click click click wait wait", "sound jetpack volume 0.5", "velocity (1.1, 2.5) AnimState 1", "AnimState 0")]
    [InlineData("click click deadly click wait wait", "sound dead volume 0.2", "t=1 rider at (0.28, -0.24, 0)",
        "AnimState 2, score 0, camera (0, 0.86, -10)\n", "sound menu volume 0.3", "game over: score 0 high score 0", "t=1.25")]
    [InlineData("click click score score deadly wait wait retry click click score deadly wait wait", "score 2 high score 2", "load Game", "score 1 high score 2")]
    [InlineData("click click wait", "rider at (0.28, -0.24, 0)", "camera (0, 0.86, -10)")]
    public void Plays(string words, params string[] seen) {
        Play(words);
        Saw(seen);
    }

    [Fact] public void TitleGoesOnAtAClickOnce() {
        // The title's Update runs twice in this clicked frame, once sent by hand and once by the
        // engine, yet only one load of the game scene may be printed.
        Engine.Frame(0, () => GameObject.Find("Menu").SendMessage("Update"));
        Assert.Equal(("Game", 1), (Scene, Count("load Game")));
    }
    [Fact] public void RestartPictureBlinks() {
        Play("wait wait wait wait wait wait wait wait");
        Assert.Equal(3, Count("draw restart-text at Rect { x = 112, y = 750, width = 256,"));
    }
    [Fact] public void FrameRate() {
        Play("wait");
        Assert.Equal((0, 80), (QualitySettings.vSyncCount, Application.targetFrameRate));
    }
    [Fact] public void WallsAloneTurnTheRider() {
        Play("click click bounce click");
        Touch("Player", Tile);
        Rider.SendMessage("OnCollisionEnter2D", new Collision2D(Tile));
        Touch("Player", Wall);
        Play("wait");
        Saw("sound bounce volume 0.1", "facing -1 velocity (-1.1, 1.5)", "facing -1 velocity (-1.1, 2.5)", "sound bounce", "at (0.28, -0.71, 0) facing 1");
    }
    [Fact] public void OnlyTheRiderScores() {
        Play("click click");
        Touch("ScorePoint1", Obstacle);
        Play("score");
        Saw("sound score volume 0.5", "score 1,");
        Assert.False(Points[0].activeSelf);
    }
    [Fact] public void HighScoreSurvivesANewRun() {
        Play("click score");
        Begin();
        Play("click");
        Assert.Equal(1, Score.highScore);
    }
    [Fact] public void TheShaftNeverEnds() {
        // The four score words hide the score points first, so the loop must show all four again.
        Play("click score score score score loop");
        Saw("moved up: tile (0, 23.2, 0), wall (0, 7.5, 0), obstacle (", ", 1.5, 0), score points shown 4");
        Assert.InRange(Obstacle.transform.position.x, -0.004758835f, 1.45f);
    }
}
