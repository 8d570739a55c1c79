/*
 * Drives the falling-birds game through the simulated engine: each test builds its objects in
 * code, advances time with Engine.Run or Engine.Step, injects taps, and asserts on positions,
 * texts, scenes, sounds and PlayerPrefs. Round assembles a whole round (camera, sound manager,
 * tile prefab, obstacle manager and game controller) whose bird and pig prefabs come from Falling,
 * so Drop can only be used once Round has supplied those prefabs. Several checks read static state
 * such as GameManagerScript.isGameOver. Removal is checked with Assert.False, since a destroyed
 * Unity object converts to false.
 */
using System;
using System.IO;
using System.Linq;
using angrybird;
using flappybird;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class AngryBirdTests : World
{
    /// <summary>
    /// Builds a prefab whose T component gets a trail prefab, made of a SpriteRenderer and
    /// trailScript, and a trailSpawnInterval of 0.5 s; the Animator is where the scoring test reads
    /// the "passed" flag.
    /// </summary>
    static GameObject Falling<T>(string name) where T : FasllingObjs
    {
        GameObject trail = Engine.Prefab("trail");
        trail.AddComponent<SpriteRenderer>();
        trail.AddComponent<trailScript>();
        GameObject prefab = Engine.Prefab(name);
        prefab.AddComponent<Animator>();
        T falling = prefab.AddComponent<T>();
        falling.trails = trail;
        falling.trailSpawnInterval = 0.5f;
        return prefab;
    }

    static GameManagerScript Round(out Transform row)
    {
        Cam();
        Sound().booDieSound = new AudioClip { name = "die" };
        GameObject tile = Engine.Prefab("tile");
        tile.AddComponent<ObstacleScript>();
        Add<SpriteRenderer>("base", "Untagged", tile);
        ObstacleManager obstacles = Add<ObstacleManager>("Obstacles", "ObstacleManager", null, o =>
        {
            o.gameObject.AddComponent<AudioSource>();
            o.transform.position = new Vector3(0, -3);
            o.obstacle = tile;
            o.screenLeft = Obj("left").transform;
            o.screenLeft.position = new Vector3(-5, 0);
            o.screenRight = Obj("right").transform;
            o.screenRight.position = new Vector3(5, 0);
            o.obstacleSpawnPoint = Obj("spawn").transform;
            o.obstacleSpawnPoint.position = new Vector3(0, -3);
        });
        GameManagerScript game = Add<GameManagerScript>("GameController", "GameController", null, g =>
        {
            g.BirdPrefab = Falling<BirdScript>("bird");
            g.PigPrefab = Falling<PigsScript>("pig");
            g.obstManager = obstacles;
            g.GameScoreText = Add<Text>();
            g.mainGameTextCanvas = Add<Canvas>();
            // The over canvas is created under the inactive overRoot and then detached to the
            // scene root; the Transform setter keeps its world position and calls
            // Engine.ActivationChanged if that changes its activeInHierarchy.
            g.gameOverCanvas = Add<Canvas>("over", "Untagged", Obj("overRoot", null, false));
            g.gameOverCanvas.transform.parent = null;
            g.HighScore = Add<Text>();
            g.Score = Add<Text>();
        });
        // Runs 0.25 s before ObstacleParent is read, so the obstacle manager has laid out its row;
        // the tiles test expects 7 tiles, the first at the screenLeft x of -5.
        Engine.Run(0.25f);
        row = obstacles.ObstacleParent.transform;
        return game;
    }

    /// <summary>
    /// Clones the prefab at a world point with no rotation and overrides its falling speed; the
    /// tests pass 0 or -0.05.
    /// </summary>
    static T Drop<T>(GameObject prefab, Vector3 at, float speed) where T : FasllingObjs
    {
        T falling = UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity).GetComponent<T>();
        falling.fallingSpeed = speed;
        return falling;
    }

    [Fact]
    public void SplashFadesThenLoadsTheNextSceneOrSkipsOnATap()
    {
        SceneManager.LoadScene("SplashAB");
        Engine.Step();
        SpriteRenderer logo = Add<changeSceneAfter2s>().gameObject.AddComponent<SpriteRenderer>();
        // Alpha is still 1 after 1 s, partway through its fade at 1.5 s, and level index 1 has
        // loaded by 2.1 s, so the fade falls between 1 s and 2.1 s.
        Engine.Run(1);
        Assert.Equal(1, logo.color.a);
        Engine.Run(0.5f);
        Assert.InRange(logo.color.a, 0.1f, 0.9f);
        Engine.Run(0.6f);
        Assert.Equal(1, Application.loadedLevel);

        // A second splash is skipped by a tap: the scene changes on the next Step, and the 3
        // further seconds show no timed load replacing MainSceneAB.
        Add<changeSceneAfter2s>().gameObject.AddComponent<SpriteRenderer>();
        Engine.Step();
        Engine.Tap(Vector2.zero);
        Engine.Step();
        Assert.Equal("MainSceneAB", Scene);
        Engine.Run(3);
        Assert.Equal("MainSceneAB", Scene);
    }

    [Fact]
    public void TilesLineUpAndShiftRightOnEachTapOnceTheGameRuns()
    {
        Round(out Transform row);
        Assert.Equal(7, row.childCount);
        Assert.Equal(-5f, row.GetChild(0).position.x, 4);
        // The first tap only starts play: the row still has 7 tiles afterwards.
        Engine.Tap(Vector2.zero);
        Engine.Step();
        Assert.Equal(7, row.childCount);

        Engine.Run(2.3f);
        // Column centres lie half a 0.72 tile (0.36) right of each tile edge counted from -5: i =
        // 0 gives -4.64 and i = 13 gives 4.72; every bird spawned in the 2.3 s must sit on one of
        // them at y 10.
        float[] columns = Enumerable.Range(0, 14).Select(i => -5 + i * 0.72f + 0.36f).ToArray();
        Assert.All(UnityEngine.Object.FindObjectsOfType<BirdScript>(), b => Assert.True(b.transform.position.y == 10 && columns.Any(x => Math.Abs(x - b.transform.position.x) < 1e-4)));
        Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<BirdScript>());

        // Each later tap plays the obstacle sound and adds a tile as the last child at x -6.2,
        // left of the first tile at -5.
        Engine.Tap(Vector2.zero);
        Engine.Step();
        Assert.True(Found<ObstacleManager>().GetComponent<AudioSource>().isPlaying);
        Assert.Equal(8, row.childCount);
        Assert.Equal(-6.2f, row.GetChild(7).position.x, 4);
        // Within 0.7 s the row slides right by one tile width, -5 + 0.72 = -4.28; two taps 0.1 s
        // apart move it two widths to -3.56 while the count stays 8.
        Engine.Run(0.7f);
        Assert.Equal(-4.28f, row.GetChild(0).position.x, 4);
        Engine.Tap(Vector2.zero);
        Engine.Run(0.1f);
        Engine.Tap(Vector2.zero);
        Engine.Run(0.6f);
        Assert.Equal(8, row.childCount);
        Assert.Equal(-3.56f, row.GetChild(0).position.x, 4);

        // After restartGame and a fresh Round, a single tap already shifts the row to -4.28,
        // unlike the first tap of the first round.
        Engine.Tap(Vector2.zero);
        Engine.Step();
        Found<GameManagerScript>().restartGame();
        Engine.Step();
        Round(out row);
        Engine.Run(2);
        Engine.Tap(Vector2.zero);
        Engine.Run(0.7f);
        Assert.Equal(-4.28f, row.GetChild(0).position.x, 4);
    }

    [Fact]
    public void BirdsScoreWhenTheyPassAndTheGameEndsOnATileOrAFallenPig()
    {
        GameManagerScript game = Round(out Transform row);
        // A bird sent from x 9 at y -3.3 with speed -0.05 scores within 0.4 s and leaves trail
        // objects behind.
        BirdScript passing = Drop<BirdScript>(game.BirdPrefab, new Vector3(9, -3.3f), -0.05f);
        Engine.Run(0.4f);
        Assert.Equal("Total Boo: 1", game.GameScoreText.text);
        Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<trailScript>());
        // A pig centred on tile 0 is removed without ending the game, while a bird centred on tile
        // 1 ends it, plays only the die clip, swaps the two canvases and stores 1 as HighScore.
        PigsScript pig = Drop<PigsScript>(game.PigPrefab, row.GetChild(0).position + new Vector3(0.36f, 0), 0);
        Engine.Run(0.4f);
        Assert.False(pig);
        Assert.False(GameManagerScript.isGameOver);
        BirdScript hit = Drop<BirdScript>(game.BirdPrefab, row.GetChild(1).position + new Vector3(0.36f, 0), 0);
        Engine.Run(0.4f);
        Assert.True(GameManagerScript.isGameOver);
        Assert.True(hit.GetComponent<Animator>().GetBool("passed"));
        Assert.Equal(new[] { "die" }, SoundManager.Instance.GetComponent<AudioSource>().oneShots.Select(c => c.name));
        Assert.True(game.gameOverCanvas.gameObject.activeSelf && !game.mainGameTextCanvas.gameObject.activeSelf);
        Assert.Equal("High Score: 1", game.HighScore.text);
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        // One second after game over every trail is expected to be gone.
        Engine.Run(1);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<trailScript>());

        // restartGame reloads AngryBirdNew; LoadMenu destroys the SoundStay object and loads
        // MainScene.
        game.restartGame();
        Engine.Step();
        Assert.Equal("AngryBirdNew", Scene);
        GameObject soundStay = Obj("SoundStay");
        game.LoadMenu();
        Engine.Step();
        Assert.False(soundStay);
        Assert.Equal("MainScene", Scene);

        // HighScore is written after Engine.Reset, so the new round starts with a stored best of
        // 5; a pig sent from x 9 at y -3.9 then ends the game at score 0 and leaves that best
        // unchanged.
        Engine.Reset();
        PlayerPrefs.SetInt("HighScore", 5);
        game = Round(out row);
        Drop<PigsScript>(game.PigPrefab, new Vector3(9, -3.9f), -0.05f);
        Engine.Run(0.4f);
        Assert.True(GameManagerScript.isGameOver);
        Assert.Equal("High Score: 5", game.HighScore.text);
        Assert.Equal("0", game.Score.text);
    }

    [Fact]
    public void CameraEdgePlacementAndBackgroundColour()
    {
        Camera cam = Cam();
        CamSideScript side = Add<CamSideScript>("side", "Untagged", null, c =>
        {
            c.screenEdge = CamSideScript.ScreenEdge.RIGHT;
            c.xOffset = 0.5f;
            c.transform.position = new Vector3(0, 2);
        });
        Color[] colours = { new Color(1, 0, 0), new Color(0, 1, 0) };
        Add<SetCamColor>().allthecolors = colours;
        Engine.Step();
        // Expected x reads as half the view width for a half-height of 5 at 16:9, 5 × 16 / 9 ≈
        // 8.889, plus the 0.5 offset, ≈ 9.389; y keeps its 2.
        Assert.Equal(5 * 16 / 9f + 0.5f, side.transform.position.x, 4);
        Assert.Equal(2, side.transform.position.y);
        Assert.Contains(cam.backgroundColor, colours);
    }

    [Fact]
    public void FlappyAudioControlKeepsTheFirstOneAcrossScenes()
    {
        // The AudioControl made first survives loading flappyMain, while one added in the new
        // scene destroys itself within 0.1 s and instance keeps pointing at the first.
        AudioControl first = Add<AudioControl>();
        Engine.Step();
        SceneManager.LoadScene("flappyMain");
        Engine.Step();
        AudioControl second = Add<AudioControl>();
        Engine.Run(0.1f);
        Assert.True(first);
        Assert.False(second);
        Assert.Same(first, AudioControl.instance);
    }

    [Fact]
    public void UIViewportFitsTheCameraBetweenItsMarkers()
    {
        Screen.width = 1000;
        Screen.height = 500;
        Cam();
        GameObject topLeft = Obj("topLeft"), bottomRight = Obj("bottomRight");
        topLeft.transform.position = new Vector3(-8, 3);
        bottomRight.transform.position = new Vector3(2, -2);
        UIViewport viewport = Add<UIViewport>("viewport", "Untagged", null, v =>
        {
            v.topLeft = topLeft.transform;
            v.bottomRight = bottomRight.transform;
            v.fullSize = 2;
        });
        Camera cam = viewport.GetComponent<Camera>();
        Engine.Step();
        Rect r = cam.rect;
        // If the main view spans x -10..10 and y -5..5 (half-height 5 on the 2:1 screen), topLeft
        // (-8, 3) maps to x 0.1, y 0.8 and bottomRight (2, -2) to x 0.6, y 0.3, giving rect (0.1,
        // 0.3, 0.5, 0.5); orthographicSize is fullSize 2 times the 0.5 height.
        Assert.Equal(new[] { 0.1f, 0.3f, 0.5f, 0.5f }, new[] { r.x, r.y, r.width, r.height }.Select(v => (float)Math.Round(v, 4)));
        Assert.Equal(1, cam.orthographicSize, 4);
        Assert.True(cam.enabled);
        // Deactivating a marker switches the camera off on the next Step.
        topLeft.SetActive(false);
        Engine.Step();
        Assert.False(cam.enabled);
    }

    [Fact]
    public void EquipItemsEquipsKnownItemsWarnsOnOthersAndRemovesItself()
    {
        InvDatabase db = Add<InvDatabase>();
        // Both known items allow item levels 3 to 5; id 99 has no database entry.
        db.items.Add(new InvBaseItem { id16 = 1, minItemLevel = 3, maxItemLevel = 5 });
        db.items.Add(new InvBaseItem { id16 = 2, minItemLevel = 3, maxItemLevel = 5 });
        EquipItems equip = Add<EquipItems>("Hero", "Untagged", null, e => e.itemIDs = new[] { 1, 2, 99 });
        // Console output of the one Step is captured to find the warning for id 99; the finally
        // restores Console.Out even if the Step throws, so later output does not land in this
        // StringWriter.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { Engine.Step(); }
        finally { Console.SetOut(console); }
        InvEquipment equipment = equip.gameObject.GetComponent<InvEquipment>();
        Assert.Equal(new[] { 1, 2 }, equipment.equipped.Select(i => i.baseItem.id16));
        Assert.All(equipment.equipped, i => Assert.True((int)i.quality <= 11 && i.itemLevel >= 3 && i.itemLevel <= 5));
        Assert.Contains("Can't resolve the item ID of 99", log.ToString());
        // EquipItems removes itself after equipping, but its GameObject and the InvEquipment on it
        // remain.
        Assert.False(equip);
        Assert.True(equipment.gameObject);
    }
}
