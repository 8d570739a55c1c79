/*
 * Exercises the falling-boxes game: Game prepares camera, sound manager and game manager and sets
 * the shared statics gameStarted and speedmultiplier, Box builds a tagged box either as a live
 * object or as a prefab for spawner lists, and Line builds a prefab for a line script. Tests then
 * advance time, tap screen points converted from world positions with WorldToScreenPoint, or send
 * OnTriggerEnter2D by hand, and read positions, counts, scene names, sounds and the static
 * ScoreManager.Score. Boxes tagged simpleboxes and specialboxes behave differently, so the tag
 * passed to Box matters.
 */
using System.Linq;
using GameOfBoxes;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using BoxesManager = GameOfBoxes.GameManager;

public class BoxesTests : World
{
    static SoundManager Game()
    {
        Cam(8);
        SoundManager sound = Sound();
        sound.freeFallDeadSound = new AudioClip { name = "bigDead" };
        sound.booBoxesGameOverSound = new AudioClip { name = "gameOver" };
        Add<BoxesManager>();
        // These statics are shared by every box: with speedmultiplier 1 a box drops 0.1 per Step,
        // as the later tests expect, and tests that need boxes held still set it to 0.
        BoxesManager.gameStarted = true;
        BoxesManager.speedmultiplier = 1;
        return sound;
    }

    /// <summary>
    /// The type name doubles as the object name; the Animator is where tests read the Dead state,
    /// and the CircleCollider2D is what the line scripts receive in OnTriggerEnter2D.
    /// </summary>
    static GameObject Box<T>(string tag, bool prefab = false) where T : Boxes
    {
        GameObject box = prefab ? Engine.Prefab(typeof(T).Name) : Obj(typeof(T).Name);
        box.tag = tag;
        box.AddComponent<Animator>();
        box.AddComponent<CircleCollider2D>();
        box.AddComponent<T>();
        return box;
    }

    static GameObject Line<T>() where T : MonoBehaviour
    {
        GameObject line = Engine.Prefab(typeof(T).Name);
        line.AddComponent<T>();
        return line;
    }

    static int Count<T>() where T : Object { return Object.FindObjectsOfType<T>().Length; }

    [Fact]
    public void SpawnerDropsBoxesFasterOverTimeWithSequenceBoxes()
    {
        Game();
        // gamePaused is set before the spawner starts; after the first Step the spawner has put
        // spawnTime at 0.7 and speedmultiplier at 0.6, left gameStarted true and dropped one box.
        BoxesManager.gamePaused = true;
        BoxesSpawner spawner = Add<BoxesSpawner>();
        spawner.Boxes.Add(Box<WitchGreyBox>("simpleboxes", true));
        spawner.SpecialBoxes.Add(Box<RedBox>("specialboxes", true));
        spawner.SequenceBoxes.Add(Box<YellowBox>("simpleboxes", true));
        Engine.Step();
        Assert.True(BoxesManager.gameStarted);
        Assert.Equal(new[] { 0.7f, 0.6f }, new[] { BoxesManager.spawnTime, BoxesManager.speedmultiplier });
        Assert.Equal(1, Count<Boxes>());
        // Boxes come every 0.7 s: one at start plus 7.0 / 0.7 = 10 more gives 11 by 7.1 s, all
        // expected still at y 8 and within 2.2 of the centre.
        Engine.Run(7.1f);
        Assert.Equal(11, Count<Boxes>());
        Assert.All(Object.FindObjectsOfType<Boxes>(), b => Assert.True(b.transform.position.y == 8 && System.Math.Abs(b.transform.position.x) <= 2.2f));
        // No yellow sequence box is expected by 11.8 s, but one sits at (0, 9) by 16 s.
        Engine.Run(4.7f);
        Assert.Equal(0, Count<YellowBox>());
        Engine.Run(4.2f);
        Assert.Equal(new Vector3(0, 9), Object.FindObjectOfType<YellowBox>().transform.position);
        // By 45 s the interval has fallen to 0.6 and the speed risen to 1.3; after 76 more seconds
        // the interval is down to 0.22.
        Engine.Run(29);
        Assert.Equal(new[] { 0.6f, 1.3f }, new[] { BoxesManager.spawnTime, BoxesManager.speedmultiplier });
        Engine.Run(76, 0.25f);
        Assert.Equal(0.22f, BoxesManager.spawnTime);
        // Red boxes must make up between a twentieth and a fifth of all boxes: with 200 boxes, 10
        // to 40 red ones pass, since 10 × red must lie in 100..400.
        Assert.InRange(Count<RedBox>() * 10, Count<Boxes>() / 2, Count<Boxes>() * 2);
    }

    [Fact]
    public void BoxesFallWhileTheGameRunsAndLevelManagerPausesMutesAndChangesScene()
    {
        Game();
        LevelManager level = Add<LevelManager>();
        level.muteButton = Add<Image>();
        level.soundbutton = new[] { new Sprite { name = "on" }, new Sprite { name = "off" } };
        GameObject box = Box<WitchGreyBox>("simpleboxes");
        box.transform.position = new Vector3(0, 5);
        // One Step moves the box from y 5 to 4.9; pauseLevel sets timeScale to 0, so a further
        // second leaves it there, and after unpauseLevel the next Step moves it to 4.8.
        Engine.Step();
        Assert.Equal(4.9f, box.transform.position.y, 4);
        level.pauseLevel();
        Assert.True(BoxesManager.gamePaused);
        Assert.Equal(0, Time.timeScale);
        Engine.Run(1);
        Assert.Equal(4.9f, box.transform.position.y, 4);
        level.unpauseLevel();
        Assert.False(BoxesManager.gamePaused);
        Assert.Equal(1, Time.timeScale);
        Engine.Step();
        Assert.Equal(4.8f, box.transform.position.y, 4);

        // muteSound toggles AudioListener.volume between 0 and 1 and shows soundbutton[1] when
        // muted and soundbutton[0] when not.
        level.muteSound();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("off", level.muteButton.sprite.name);
        level.muteSound();
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("on", level.muteButton.sprite.name);
        // changeScene loads the named scene on the next Step.
        level.changeScene("MenuGOB");
        Engine.Step();
        Assert.Equal("MenuGOB", Scene);
    }

    [Fact]
    public void TapsKillBoxesAndAMissShowsTheCross()
    {
        Camera cam = Cam(8);
        SoundManager sound = Game();
        TouchManager touch = Add<TouchManager>();
        touch.crossButton = Engine.Prefab("cross");
        // speedmultiplier 0 keeps both boxes at their set positions so the taps, converted from
        // world to screen points, land on them.
        BoxesManager.speedmultiplier = 0;
        GameObject plain = Box<WitchGreyBox>("simpleboxes");
        plain.transform.position = new Vector3(2, 3);
        GameObject special = Box<RedBox>("specialboxes");
        special.transform.position = new Vector3(-2, -3);
        special.GetComponent<RedBox>().scalingLine = Line<RedLineScript>();
        Engine.Step();

        // Tapping a plain box scores 1 and sets its Animator to Dead while the object stays;
        // tapping the red box scores again, destroys it and places a RedLineScript from
        // scalingLine at its position.
        Engine.Tap(Camera.main.WorldToScreenPoint(plain.transform.position));
        Engine.Step();
        Assert.Equal(1, ScoreManager.Score);
        Assert.Equal("Dead", plain.GetComponent<Animator>().state);
        Assert.True(plain);
        Engine.Tap(Camera.main.WorldToScreenPoint(special.transform.position));
        Engine.Step();
        Assert.Equal(2, ScoreManager.Score);
        Assert.False(special);
        Assert.Equal(new Vector3(-2, -3), Object.FindObjectOfType<RedLineScript>().transform.position);

        // A tap on empty space at (0, 6) places a clone of crossButton at that world point and
        // leaves the score at 2.
        Engine.Tap(Camera.main.WorldToScreenPoint(new Vector3(0, 6)));
        Engine.Step();
        Assert.Equal(new Vector3(0, 6, 0), GameObject.Find("cross(Clone)").transform.position);
        Assert.Equal(2, ScoreManager.Score);
    }

    [Fact]
    public void LinesRemoveTheBoxesTheyMeetAndScore()
    {
        SoundManager sound = Game();
        BoxesManager.speedmultiplier = 0;
        GameObject first = Box<WitchGreyBox>("simpleboxes"), second = Box<WitchGreyBox>("simpleboxes");
        // SendMessage calls OnTriggerEnter2D directly with each box's collider, in place of a
        // physics contact; both boxes are gone by the next Step, scoring 2, with a single bigDead
        // one-shot expected in all.
        Add<RedLineScript>().SendMessage("OnTriggerEnter2D", first.GetComponent<CircleCollider2D>());
        Add<YellowLineScript>().SendMessage("OnTriggerEnter2D", second.GetComponent<CircleCollider2D>());
        Engine.Step();
        Assert.False(first || second);
        Assert.Equal(2, ScoreManager.Score);
        Assert.Equal(new[] { "bigDead" }, sound.GetComponent<AudioSource>().oneShots.Select(c => c.name));
    }

    [Fact]
    public void ScoreShowsAndKeepsTheBestScore()
    {
        // A stored Hiscore of 3 beats score 2, so the best text shows 3 and the stored value
        // stays; score 5 then overwrites it on the next Step.
        PlayerPrefs.SetInt("Hiscore", 3);
        ScoreManager score = Add<ScoreManager>("Score", "Untagged", null, s => { s.ScoreText = Add<Text>(); s.HiScoreText = Add<Text>(); });
        ScoreManager.Score = 2;
        Engine.Step();
        Assert.Equal("BEST SCORE : 3", score.HiScoreText.text);
        Assert.Equal("2", score.ScoreText.text);
        Assert.Equal(3, PlayerPrefs.GetInt("Hiscore"));
        ScoreManager.Score = 5;
        Engine.Step();
        Assert.Equal(5, PlayerPrefs.GetInt("Hiscore"));

        // In the GameOver scene the same component prefixes the score with "YOUR SCORE : ", while
        // in play it shows only the number.
        SceneManager.LoadScene("GameOver");
        Engine.Step();
        score = Add<ScoreManager>("Score", "Untagged", null, s => { s.ScoreText = Add<Text>(); s.HiScoreText = Add<Text>(); });
        Engine.Step();
        Assert.Equal("YOUR SCORE : 5", score.ScoreText.text);
        Assert.Equal("BEST SCORE : 5", score.HiScoreText.text);
    }

    [Fact]
    public void APlainBoxPastTheBottomEndsTheGame()
    {
        SoundManager sound = Game();
        GameObject special = Box<RedBox>("specialboxes");
        // A special box at y -7.95 passes one Step without ending the game; a plain box at the
        // same height does end it once one Step at speed 1 takes it to -8.05: GameOver loads,
        // gameStarted clears and only the game-over clip plays.
        special.transform.position = new Vector3(1, -7.95f);
        Engine.Step();
        Assert.Equal("", Scene);
        GameObject box = Box<WitchGreyBox>("simpleboxes");
        box.transform.position = new Vector3(0, -7.95f);
        Engine.Step();
        Assert.Equal("GameOver", Scene);
        Assert.False(BoxesManager.gameStarted);
        Assert.Equal(new[] { "gameOver" }, sound.GetComponent<AudioSource>().oneShots.Select(c => c.name));
    }

    [Fact]
    public void AnimationEventsRemoveTheirObject()
    {
        DestroyObject dead = Add<DestroyObject>();
        PublisFunctions gone = Add<PublisFunctions>();
        // Both animation-event methods remove their whole GameObject by the next Step, not only
        // the component.
        dead.DestroythisObject();
        gone.DestroyThis();
        Engine.Step();
        Assert.False(dead.gameObject || gone.gameObject);
    }
}
