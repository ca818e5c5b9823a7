/*
 * Runs the game's scripts in this process on the levels that Program registers, counting 60 frames
 * to a second. The static constructor calls Program.Start once for the whole run, and the instance
 * constructor resets the shared statics before every test. Parallel runs are off because that
 * state is global. Helpers find objects by name, oldest first, and count interstitial ads from the
 * lines Advertisement.Show writes to the console. One test starts the example twice as a separate
 * process in one folder, to check what PlayerPrefs.txt keeps between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game's scripts on the example's own screens through the stand-in's player loop. The
/// scripts keep their state in statics, so each test starts from the same statics and no PlayerPrefs.
/// </summary>
public abstract class Game
{
    /// <summary>
    /// Runs once, before the first test's constructor, so the levels are registered and the music
    /// objects exist for all tests.
    /// </summary>
    static Game()
    {
        Program.Start();
    }

    protected Game()
    {
        // Also rewrites PlayerPrefs.txt, now empty, in the working directory.
        PlayerPrefs.DeleteAll();
        ThemenChanger.th = 0;
        ThemenChanger.dragon = 0;
        LiveUndPunkte.live = 3;
        LiveUndPunkte.points = 0;
        LiveUndPunkte.pointrecord = 0;
        LiveUndPunkte.lasttry = 0;
        LiveUndPunkte.flycoins = 0;
        PlayFly.playclick = MenuFly.menuclick = OptionsFly.optionsclick = ShopFly.shopclick = FreeCoinsFly.freecoinsclick = 0;
        Spawner.l = 1;
        Spawner.t = Spawner.st = 0;
        MusikPlayer.soundan = MusikPlayer.sp = 0;
        NoRewardAd.adcount = 3;
        Advertisement.viewer = ShowResult.Finished;
    }

    /// <summary>
    /// PlayerLoop.LoadLevel builds the level at once, unlike Application.LoadLevel; the frame then
    /// runs Awake and Start of the new scripts.
    /// </summary>
    protected static void Load(string level)
    {
        PlayerLoop.LoadLevel(level);
        PlayerLoop.Frame();
    }

    protected static void Run(float seconds)
    {
        // Rounded like the example's wait: Run(1.5f) is 90 frames, Run(0.1f) is 6.
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            PlayerLoop.Frame();
        }
    }

    /// <summary>
    /// Oldest match, active or not; throws InvalidOperationException when there is none.
    /// </summary>
    protected static GameObject Find(string name) => PlayerLoop.liveObjects.First(o => o.name == name);

    protected static void Click(string name)
    {
        PlayerLoop.Click(Find(name));
        PlayerLoop.Frame();
    }

    protected static string Sprite(string name) => Find(name).GetComponent<SpriteRenderer>().sprite.name;

    protected static bool Plays(string music) => Find(music).GetComponent<AudioSource>().isPlaying;

    /// <summary>
    /// Counts the clones only, since the fly prefab was taken out of liveObjects.
    /// </summary>
    protected static int Flies() => PlayerLoop.liveObjects.Count(o => o.name == "fly");

    /// <summary>Counts the interstitial ads shown while the action runs.</summary>
    protected static int Ads(Action action)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        action();
        Console.SetOut(console);
        // Only lines for placement ids starting with video count, so a Show with another placement
        // id is left out.
        return output.ToString().Split('\n').Count(l => l.StartsWith("ad shown: video"));
    }

    protected static void GameOver()
    {
        Load("play");
        LiveUndPunkte.live = 0;
        // One second of frames lets the round's scripts react to the lost lives inside the
        // caller's Ads.
        Run(1);
    }
}

/// <summary>One test for each thing a player does.</summary>
public class JobTests : Game
{
    [Fact]
    public void Start_ShowsTheSavedThemeAnimated_DriftsTheButtons_AndPlaysTheThemesMusic()
    {
        ThemenChanger.th = 1;
        Load("menu");
        Run(1.5f);
        Assert.StartsWith("d", Sprite("frog"));
        Assert.StartsWith("dt", Sprite("pond"));
        // The button was built at y 12; after 90 frames the drift script has moved it.
        Assert.NotEqual(12, Find("play").transform.position.y);
        Assert.True(Plays("lm"));
        Assert.False(Plays("wm"));
    }

    [Fact]
    public void MenuNavigation_AClickedFlyButtonIsCaughtOnTheTongueAndItsScreenLoads()
    {
        Load("menu");
        Click("shop");
        // Checked in the click frame itself, because the line is removed at the end of the next
        // frame.
        Assert.Contains(PlayerLoop.liveObjects, o => o.GetComponent<LineRenderer>() != null);
        Run(1.5f);
        Assert.Equal("shop", Application.loadedLevelName);
        // The trigger put the static back to 0 before loading, so a menu built later starts with
        // this button idle.
        Assert.Equal(0, ShopFly.shopclick);
    }

    [Fact]
    public void PlayARound_ACaughtFlyScores_GameOverShowsTheResult_AndPlayAgainStartsAFreshRound()
    {
        PlayerPrefs.SetInt("AdCount", 3);
        Load("menu");
        Click("play");
        Run(1.5f);
        Assert.Equal("play", Application.loadedLevelName);
        Run(1);
        // The oldest fly, the first one spawned, is clicked.
        Click("fly");
        Run(2);
        Assert.Equal(1, LiveUndPunkte.points);
        Run(20);
        Assert.Equal(-5, LiveUndPunkte.live);
        Assert.Equal(15, Find("gameover").transform.position.y);
        Assert.Equal(-33, Find("newrecord").transform.position.y);
        Assert.Equal(1, LiveUndPunkte.pointrecord);
        Assert.InRange(Find("play").transform.position.x, -20.1f, -13.9f);
        Click("play");
        Run(1.5f);
        Assert.Equal(0, LiveUndPunkte.points);
        Assert.Equal(3, LiveUndPunkte.live);
        Assert.Equal(1, Spawner.l);
        Assert.True(Find("life3").activeSelf);
    }

    [Fact]
    public void InterstitialAd_ShownAtEveryThirdGameOver_TheFirstOneToo()
    {
        // Four game overs in a row give ads at the first and the fourth, so one every third game
        // over, counting from the first.
        Assert.Equal(new[] { 1, 0, 0, 1 }, Enumerable.Range(0, 4).Select(_ => Ads(GameOver)));
    }

    [Fact]
    public void Sound_TheSoundBoxTurnsTheMusicOffAndOnAgain_AndKeepsTheChoice()
    {
        Load("options");
        Run(0.1f);
        Assert.True(Plays("wm"));
        Click("soundbox");
        Run(0.1f);
        Assert.False(Plays("wm"));
        Assert.Equal("box", Sprite("soundbox"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Click("soundbox");
        Run(0.1f);
        Assert.True(Plays("wm"));
        Assert.Equal("boxan", Sprite("soundbox"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
    }

    [Fact]
    public void Shop_20000CoinsBuyTheDragon()
    {
        LiveUndPunkte.flycoins = 20000;
        Load("shop");
        Click("buy");
        Assert.Equal(1, ThemenChanger.dragon);
        Assert.Equal(1, PlayerPrefs.GetInt("Dragon"));
        Assert.Equal(0, PlayerPrefs.GetFloat("FlyCoins"));
        Assert.Equal("0  FlyCoins", Find("coins").GetComponent<TextMesh>().text);
        Assert.Equal("You bought DRAGON!", Find("message").GetComponent<TextMesh>().text);
        // The second run of the cross-run test looks for this same position in Show's output.
        Assert.Equal(50, Find("buy").transform.position.x);
    }

    [Fact]
    public void ShopTheme_TheOwnedDragonIsChosen_KeptAndShown_AndTheFrogChosenBack()
    {
        ThemenChanger.dragon = 1;
        Load("shop");
        Click("dragontheme");
        Run(0.5f);
        Assert.Equal(1, PlayerPrefs.GetInt("Thema"));
        Assert.Equal("dfd", Sprite("frog"));
        Assert.Equal("an", Sprite("dragontheme"));
        Assert.True(Plays("lm"));
        Click("frogtheme");
        Run(0.5f);
        Assert.Equal(0, PlayerPrefs.GetInt("Thema"));
        Assert.Equal("ffd", Sprite("frog"));
        Assert.True(Plays("wm"));
    }

    [Fact]
    public void FreeCoins_AWatchedRewardedVideoGives100Coins()
    {
        LiveUndPunkte.flycoins = 50;
        Load("freecoins");
        // Load's single frame is enough: 50 + 100 = 150 coins, already saved.
        Assert.Equal(150, PlayerPrefs.GetFloat("FlyCoins"));
        Assert.Equal("You get 100 \r\n FlyCoins!", Find("reward").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void Exit_QuitsTheGame()
    {
        Load("menu");
        Click("exit");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void KeptAcrossRuns_ASecondStartShowsWhatTheFirstSaved()
    {
        // A fresh folder, so both runs of the example share one PlayerPrefs.txt and the first
        // starts without one.
        var folder = Directory.CreateTempSubdirectory().FullName;
        // 201 rewarded videos at 100 coins each give 20100: enough for the 20000 dragon, leaving
        // the 100 that the second run shows.
        var earn = string.Concat(Enumerable.Repeat("click freecoins\nwait 1.5\nclick menu\nwait 1.5\n", 201));
        // Then buys the dragon, picks its theme, turns the music off and plays one round with one
        // caught fly.
        Example(folder, earn + "click shop\nwait 1.5\nclick buy\nclick dragontheme\nwait 1.5\nclick menu\nwait 1.5\n"
            + "click options\nwait 1.5\nclick soundbox\nwait 0.5\nclick menu\nwait 1.5\n"
            + "click play\nwait 4\nclick fly\nwait 1\nwait 20\n");
        var second = Example(folder, "wait 1\nclick shop\nwait 1.5\nclick menu\nwait 1.5\nclick play\nwait 1.5\nwait 20\n");
        Assert.Contains("frog [d", second);
        Assert.DoesNotContain("music: wm", second);
        Assert.DoesNotContain("music: lm", second);
        Assert.Contains("100  FlyCoins", second);
        Assert.Contains("buy [buy] at (50", second);
        Assert.Contains("Record: 1", second);
        Assert.DoesNotContain("ad shown", second);
        Directory.Delete(folder, true);
    }

    static string Example(string folder, string input)
    {
        // Runs the example's own assembly through dotnet, so Main reads the input below and writes
        // what Show prints.
        var start = new ProcessStartInfo("dotnet", typeof(Program).Assembly.Location)
        {
            WorkingDirectory = folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        using var example = Process.Start(start);
        example.StandardInput.Write(input);
        // Closing input makes ReadLine return null, so Main returns and ReadToEnd can finish.
        example.StandardInput.Close();
        var output = example.StandardOutput.ReadToEnd();
        example.WaitForExit();
        return output;
    }
}

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Game
{
    [Fact]
    public void Navigation_InTheDragonThemeAFireballCatchesTheFlyButton()
    {
        ThemenChanger.th = 1;
        Load("menu");
        Click("freecoins");
        Run(0.1f);
        // In the dragon theme the click frame's Update fires the one fireball and sets 2 at once.
        Assert.Equal(2, FreeCoinsFly.freecoinsclick);
        Assert.Contains(PlayerLoop.liveObjects, o => o.tag == "feuerball");
        Run(1);
        Assert.Equal("freecoins", Application.loadedLevelName);
        Assert.Equal(0, FreeCoinsFly.freecoinsclick);
    }

    [Theory]
    [InlineData(0, 0.75f)]
    [InlineData(10.5f, 0.6f)]
    [InlineData(30.5f, 0.4f)]
    [InlineData(61, 0.3f)]
    public void Spawner_SpawnsOneFlyAtEachIntervalOfItsBand(float t, float interval)
    {
        Load("play");
        // Set after Load's frame, which has already run the Spawner's Start.
        Spawner.t = t;
        Spawner.st = 0;
        int frames = 0;
        while (Flies() == 0)
        {
            PlayerLoop.Frame();
            frames++;
        }
        // Seconds until the first fly, allowing 0.01 s early and 0.02 s late, a bit over one frame
        // of 1/60 ≈ 0.0167 s.
        Assert.InRange(frames / 60f, interval - 0.01f, interval + 0.02f);
    }

    [Fact]
    public void Spawner_SpawnsNothingOnceLIs0()
    {
        Load("play");
        Spawner.l = 0;
        Run(2);
        Assert.Equal(0, Flies());
    }

    [Fact]
    public void Spawner_FlyrStartsOnlyAtS1ToS4AndFlylOnlyAtS5ToS8_InEveryBand()
    {
        Load("play");
        // The cast to Vector2 drops z, so spawn points compare by x and y only.
        var left = new[] { "s1", "s2", "s3", "s4" }.Select(s => (Vector2)Find(s).transform.position).ToList();
        var right = new[] { "s5", "s6", "s7", "s8" }.Select(s => (Vector2)Find(s).transform.position).ToList();
        foreach (var t in new[] { 0f, 20, 45, 61 })
        {
            for (int i = 0; i < 100; i++)
            {
                Spawner.t = t;
                Spawner.st = 1;
                PlayerLoop.Frame();
                // liveObjects is oldest first, so Last is the newest object, the fly spawned in
                // this frame.
                var fly = PlayerLoop.liveObjects.Last().GetComponent<Fly>();
                Assert.Contains((Vector2)fly.transform.position, fly.speed > 0 ? left : right);
                // Removed at the end of the next frame, after that frame's fly is made, so Last
                // still finds the new one.
                UnityEngine.Object.Destroy(fly.gameObject);
            }
        }
    }

    [Fact]
    public void Round_AnEscapedFlyTakesALifeAndItsIcon()
    {
        Load("play");
        while (LiveUndPunkte.live == 3)
        {
            PlayerLoop.Frame();
        }
        // One more frame, because punkte's scripts, older than any fly, ran before that fly's
        // Update in the frame the life was lost.
        PlayerLoop.Frame();
        Assert.Equal(2, LiveUndPunkte.live);
        Assert.False(Find("life3").activeSelf);
        Assert.True(Find("life2").activeSelf);
    }

    [Fact]
    public void Round_AFireballCatchesAClickedFlyInTheDragonTheme()
    {
        ThemenChanger.th = 1;
        Load("play");
        Run(1);
        Click("fly");
        var fly = Find("fly").transform;
        var x = fly.position.x;
        Run(0.1f);
        // A clicked fly in this theme waits with velocity 0, so its x stays put while the fireball
        // flies.
        Assert.Equal(x, fly.position.x);
        Run(1);
        Assert.Equal(1, LiveUndPunkte.points);
    }

    [Theory]
    [InlineData(4, 7)]
    [InlineData(9, 9)]
    public void Round_GameOverKeepsTheBestRecord_SetsTheLastTry_PaysHalfThePoints_AndStopsTheRound(int record, int kept)
    {
        PlayerPrefs.SetInt("AdCount", 3);
        PlayerPrefs.SetInt("PointRecord", record);
        LiveUndPunkte.pointrecord = record;
        LiveUndPunkte.flycoins = 10;
        Load("play");
        Run(2);
        LiveUndPunkte.points = 7;
        LiveUndPunkte.live = 0;
        Run(8);
        // Record 4 is beaten by 7 and becomes 7; record 9 stays.
        Assert.Equal(kept, LiveUndPunkte.pointrecord);
        Assert.Equal(kept, PlayerPrefs.GetInt("PointRecord"));
        Assert.Equal(kept == 7, Find("newrecord").transform.position.y == -33);
        Assert.Equal(7, LiveUndPunkte.lasttry);
        // Expected 14 from 10 coins plus half of 7 points, 13.5.
        Assert.Equal(14, LiveUndPunkte.flycoins);
        Assert.Equal(0, Spawner.l);
        Assert.Equal(2, PlayerPrefs.GetInt("AdCount"));
        // Flies that get across after game over cost no life.
        Assert.Equal(-5, LiveUndPunkte.live);
    }

    [Fact]
    public void NoRewardAd_ShownOnce_HalfASecondAfterGameOver_ThenTheCountIsBackAt3()
    {
        PlayerPrefs.SetInt("AdCount", 1);
        Load("play");
        LiveUndPunkte.live = 0;
        // 0.45 s is 27 frames with no ad; the next 180 frames hold exactly one.
        Assert.Equal(0, Ads(() => Run(0.45f)));
        Assert.Equal(1, Ads(() => Run(3)));
        Assert.Equal(3, PlayerPrefs.GetInt("AdCount"));
    }

    [Fact]
    public void Shop_TheDragonIsRefusedWithLessThan20000Coins()
    {
        LiveUndPunkte.flycoins = 19999;
        Load("shop");
        Click("buy");
        Assert.Equal(0, ThemenChanger.dragon);
        Assert.Equal(19999, LiveUndPunkte.flycoins);
        Assert.Equal("Not enough FlyCoins!", Find("message").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void ShopTheme_TheDragonThemeIsRefusedWithoutTheDragon()
    {
        Load("shop");
        Click("dragontheme");
        Run(0.5f);
        Assert.Equal(0, ThemenChanger.th);
        Assert.Equal("ffd", Sprite("frog"));
    }

    [Fact]
    public void FreeCoins_ASkippedRewardedVideoGivesNothing()
    {
        // Set before Load so the first Show on the freecoins screen reports Skipped.
        Advertisement.viewer = ShowResult.Skipped;
        Load("freecoins");
        Assert.Equal(0, LiveUndPunkte.flycoins);
        Assert.Equal("Error! Please try \r\n again later!", Find("reward").GetComponent<TextMesh>().text);
    }
}
