// Plays the engine's part: builds the scenes with the real scripts, then plays a frame a word.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the menu and game scenes from their scripts and drives the engine one frame per word.
/// Begin clears the engine, resets the clock and the static high score, and points Engine.Build
/// back at Build, so a LoadLevel during a frame rebuilds the scene here. Play turns each word into
/// one Engine.Frame. "click" holds mouse button 0 down for that frame. In the game scene, Bring
/// also turns the word into collisions or calls before the scripts' Update. The static Rider, Wall,
/// Obstacle, Tile and Points fields hold the most recently built game scene, and Bring, Seen and
/// the tests read them.
/// </summary>
public static class Game {
    public static string Scene;
    public static GameObject Rider, Wall, Obstacle, Tile;
    public static GameObject[] Points;

    /// <summary>
    /// The GameObject constructor registers the object with the engine. A positive height adds a
    /// Collider2D one unit wide and height tall. Without one, GetComponent&lt;Collider2D&gt; gives
    /// null, so touching with the Tile from the Menu branch or with a score point would send a null
    /// collider.
    /// </summary>
    static GameObject Make(string name, string tag = null, float height = 0) {
        var o = new GameObject(name) { tag = tag };
        if (height > 0) o.AddComponent<Collider2D>().bounds = new Bounds(new Vector3(1, height));
        return o;
    }
    /// <summary>
    /// Makes a new object named name and gives it a single component of type T.
    /// </summary>
    static T Add<T>(string name) where T : Component, new() => Make(name).AddComponent<T>();

    public static void Build(string scene) {
        // The assignment sets Scene before the comparison, so every name other than "Menu" builds
        // the game scene.
        if ((Scene = scene) == "Menu") {
            var title = Make("Menu");
            title.AddComponent<ClickToContinue>().scene = "Game";
            title.AddComponent<DisplayRestartText>();
            title.AddComponent<TargetFrameRate>();
            return;
        }
        var camera = Add<CameraFollow>("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        var score = Add<Text>("Score");
        score.gameObject.AddComponent<Score>().scoreText = score;
        var menu = Add<Canvas>("GameOver");
        Add<Image>("StartScreen").gameObject.AddComponent<StartScreen>().gameOverMenu = menu;
        camera.target = Rider = Make("Player", "Player", .5f);
        Rider.AddComponent<Rigidbody2D>();
        // AnimState is set to 0 before any script starts, so Seen can read values["AnimState"]
        // without a missing-key exception.
        Rider.AddComponent<Animator>().SetInteger("AnimState", 0);
        // The next tuple sets the rider's tuning values. It also creates the FinalScore and
        // HighScore Text objects that the game-over summary reads.
        var p = Rider.AddComponent<Player>();
        (p.tapForce, p.xSpeed, p.scene, p.gameOverMenu, p.scoreText, p.hiScoreText) = (2.5f, 1.1f, "Game", menu, Add<Text>("FinalScore"), Add<Text>("HighScore"));
        (p.jetpackSound, p.deadSound, p.menuSound, p.bounceSound) = (new AudioClip("jetpack"), new AudioClip("dead"), new AudioClip("menu"), new AudioClip("bounce"));
        Wall = Make("Wall", "Bounce", 4);
        Add<BoundsLooper>("BoundsLooper").heightMinus = .5f;
        Obstacle = Make("Obstacle", "Deadly", .5f);
        var o = Add<ObstacleLooper>("ObstacleLooper");
        // The looper's four fields and the Points array refer to the same four objects, so hiding
        // a point shows in both.
        Points = new[] { o.scoreCollide1 = Make("ScorePoint1"), o.scoreCollide2 = Make("ScorePoint2"), o.scoreCollide3 = Make("ScorePoint3"), o.scoreCollide4 = Make("ScorePoint4") };
        foreach (var point in Points) point.AddComponent<ScorePoint>().scoreSound = new AudioClip("score");
        Tile = Make("Background", height: 2);
        // The kinematic body is skipped by the engine's gravity step, so the background looper
        // stays still while the rider falls.
        Add<BGLooper>("BGLooper").gameObject.AddComponent<Rigidbody2D>().isKinematic = true;
    }

    /// <summary>
    /// Find skips inactive objects. An inactive or unknown name, including null, sends nothing.
    /// </summary>
    public static void Touch(string name, GameObject what) => GameObject.Find(name)?.SendMessage("OnTriggerEnter2D", what.GetComponent<Collider2D>());

    // A new run of the game, at the title screen.
    public static void Begin() {
        // End sends OnDestroy to the old scripts and drops their objects and pending coroutines
        // before the clock and the high score are zeroed.
        Engine.End();
        (Time.time, Time.timeScale, Score.highScore, Engine.Build) = (0, 1, 0, Build);
        Build("Menu");
    }

    public static void Play(string words) {
        foreach (var word in words.Split(' ')) {
            // Frame runs this callback after the physics step and before Update. Scene is checked
            // when the callback runs, so words in menu frames only pass time.
            Engine.Frame(word == "click" ? 0 : -1, () => { if (Scene == "Game") Bring(word); });
            // This prints after the frame, so a scene loaded during the frame already shows here.
            Console.WriteLine($"{Scene} t={Time.time}" + (Scene == "Game" ? Seen() : ""));
        }
    }

    // What the player or the physics engine brings.
    static void Bring(string word) {
        // The first active score point is touched. When every point is hidden, the name is null
        // and nothing happens.
        if (word == "score") Touch(Array.Find(Points, p => p.activeSelf)?.name, Rider);
        // A bounce skips the trigger path and hands the Wall collision straight to the rider's
        // scripts.
        if (word == "bounce") Rider.SendMessage("OnCollisionEnter2D", new Collision2D(Wall));
        if (word == "deadly") Touch("Player", Obstacle);
        if (word == "retry") Rider.GetComponent<Player>().Retry();
        // Each looper gets its own object as a trigger, then the new positions and the count of
        // visible score points are printed.
        if (word == "loop") {
            Touch("BGLooper", Tile);
            Touch("BoundsLooper", Wall);
            Touch("ObstacleLooper", Obstacle);
            Console.WriteLine($"moved up: tile {Tile.transform.position}, wall {Wall.transform.position}, obstacle {Obstacle.transform.position}, score points shown {Array.FindAll(Points, p => p.activeSelf).Length}");
        }
    }

    /// <summary>
    /// While the Score text is disabled, the static Score.score is shown and marked hidden. The
    /// game-over part appears only while the GameOver canvas is enabled.
    /// </summary>
    static string Seen() {
        var (player, score) = (Rider.GetComponent<Player>(), GameObject.Find("Score").GetComponent<Text>());
        return (GameObject.Find("StartScreen").GetComponent<Image>().enabled ? " start image," : "")
            + $" rider at {Rider.transform.position} facing {Rider.transform.localScale.x} velocity {Rider.GetComponent<Rigidbody2D>().velocity}"
            + $" AnimState {Rider.GetComponent<Animator>().values["AnimState"]}" + (score.enabled ? $", score {score.text}" : $", score {Score.score} hidden")
            + $", camera {GameObject.Find("Main Camera").transform.position}"
            + (player.gameOverMenu.enabled ? $", game over: score {player.scoreText.text} high score {player.hiScoreText.text}" : "");
    }

    /// <summary>
    /// Command-line arguments become the words, one frame each. The last End sends OnDestroy to the
    /// scripts still alive.
    /// </summary>
    static void Main(string[] words) {
        Begin();
        Play(string.Join(' ', words));
        Engine.End();
    }
}
