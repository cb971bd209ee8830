/*
 * Drives the game through Play.Run command lines ("wait N", "hold N", or an object name and a
 * method), then checks scene objects, PlayerPrefs keys and GameManager statics. The constructor
 * resets static state before every test, because xUnit builds a fresh instance for each test. Load
 * switches scene and runs one "wait 0" so the tests read the new scene after it has run once. The
 * helpers find objects by name in GameObject.all, read the Money pref, and repeat a wait in Until.
 * Printed captures Console output, which is where the tests look for ads, sounds, links and
 * leaderboard calls.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test for each job of ../shared/JOBS.md, played through the example's scenes and input, and
/// the rules those jobs rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Each test starts from an empty scene, so nothing of the last one runs on.
    /// </summary>
    public JobTests()
    {
        Scenes.Register();
        // Scene 0 is registered with a build action that creates nothing. The tests below use 1
        // for the menu and 2 for the game.
        SceneManager.Add(0, "Empty", () => { });
        Load(0);
        PlayerPrefs.DeleteAll();
        // A fixed seed makes the random platform gaps, coins and coin points repeat from run to
        // run.
        UnityEngine.Random.InitState(2);
        Time.timeScale = 1;
        // These are the defaults that some tests change. Under English, TextsFollowTheLanguage
        // expects language 1, and under Russian, MenuOpens expects 0.
        Social.Active = null;
        Application.systemLanguage = SystemLanguage.English;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    static void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        Play.Run("wait 0");
    }

    static GameObject Get(string name)
    {
        return GameObject.all.First(obj => obj.name == name);
    }

    static bool Shown(string name)
    {
        return Get(name).activeInHierarchy;
    }

    static int Money
    {
        get { return PlayerPrefs.GetInt("Money"); }
    }

    static Rigidbody2D Body
    {
        get { return Get("Player").GetComponent<Rigidbody2D>(); }
    }

    static void Until(Func<bool> done)
    {
        // Gives up without error after 200 steps. A condition that never comes true then shows up
        // as the following assert failing rather than as a hang.
        for(int i = 0; i < 200 && !done(); i++)
        {
            Play.Run("wait 0");
        }
    }

    static string Printed(string line)
    {
        // Swaps Console.Out for a StringWriter around the one command and returns everything
        // written while it ran.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Play.Run(line);
        Console.SetOut(console);
        return output.ToString();
    }

    [Fact]
    public void MenuOpensSignedInWithTheSavedSound()
    {
        // BGM 1 means sound off: the menu must show SoundOff and leave the music stopped.
        PlayerPrefs.SetInt("BGM", 1);
        Application.systemLanguage = SystemLanguage.Russian;
        Load(1);
        Assert.True(Social.localUser.authenticated);
        Assert.Equal(0, PlayerPrefs.GetInt("language"));
        Assert.True(Shown("PanelMain") && !Shown("PanelShop"));
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        Assert.False(BGM.music.isPlaying);
        Assert.True(Shown("ShowAds"));
    }

    [Fact]
    public void SoundButtonFlipsTheMusic()
    {
        Load(1);
        // With BGM unset (0), the first press writes 1 and stops the music, and the second press
        // writes 0 and starts it again.
        Play.Run("Menu SoundonOff");
        Assert.Equal(1, PlayerPrefs.GetInt("BGM"));
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        Assert.False(BGM.music.isPlaying);
        Play.Run("Menu SoundonOff");
        Assert.Equal(0, PlayerPrefs.GetInt("BGM"));
        Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
        Assert.True(BGM.music.isPlaying);
    }

    [Fact]
    public void ShopOpensAndCloses()
    {
        Load(1);
        Play.Run("Menu OpenShop");
        Assert.True(Shown("PanelShop") && !Shown("PanelMain"));
        Play.Run("Menu CloseShop");
        Assert.True(Shown("PanelMain") && !Shown("PanelShop"));
    }

    [Fact]
    public void SkinIsBoughtWhenMoneyCoversItThenEquipped()
    {
        PlayerPrefs.SetInt("Money", 150);
        Load(1);
        Play.Run("Menu OpenShop");
        // Skin1 costs 150, so Money 150 covers it exactly. Skin2 costs more, so pressing it
        // changes neither Money nor the Skin2 pref.
        Assert.Equal("150", Get("Skin1Cost").GetComponent<Text>().text);
        Play.Run("Skin2 PressBtn");
        Assert.Equal(150, Money);
        Assert.Equal(0, PlayerPrefs.GetInt("Skin2"));
        Assert.True(Shown("Skin2Cost"));
        // The first press only buys: 150 - 150 leaves 0 and the equipped Skin stays 0. The second
        // press on Skin1 equips it and swaps the menu sprite.
        Play.Run("Skin1 PressBtn");
        Assert.Equal(0, Money);
        Assert.Equal(0, PlayerPrefs.GetInt("Skin"));
        Assert.True(Shown("Skin1Set") && !Shown("Skin1Cost"));
        Play.Run("Skin1 PressBtn");
        Assert.Equal(1, PlayerPrefs.GetInt("Skin"));
        Assert.True(Shown("Skin1Tick") && Shown("Skin0Set"));
        Assert.Equal("skin1", Get("SkinMenu").GetComponent<Image>().sprite.name);
        // Skin0 is already owned, so equipping it costs nothing and Money stays 0.
        Play.Run("Skin0 PressBtn");
        Assert.Equal(0, PlayerPrefs.GetInt("Skin"));
        Assert.Equal(0, Money);
    }

    [Fact]
    public void RewardedVideoPays100AndHidesItsButton()
    {
        Load(1);
        // Starting from 0, the reward takes Money to 100.
        Assert.Contains("[ad] rewarded video", Printed("Menu showRewardedVideo"));
        Assert.Equal(100, Money);
        Assert.False(Shown("ShowAds"));
    }

    [Fact]
    public void MenuShowsTheLeaderboard()
    {
        Load(1);
        Assert.Contains("[leaderboard]", Printed("Menu OpenLeader"));
    }

    [Fact]
    public void ChannelLinkOpensItsAddress()
    {
        Load(1);
        Assert.Contains("[open] https://www.youtube.com/channel/EXAMPLE_CHANNEL_ID", Printed("Menu GoAds1"));
    }

    [Fact]
    public void PlayLoadsTheGame()
    {
        Load(1);
        Play.Run("Menu PlayGame");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.True(Shown("Player"));
    }

    [Fact]
    public void TextsFollowTheLanguage()
    {
        Load(1);
        Assert.Equal(1, PlayerPrefs.GetInt("language"));
        Assert.Equal("Jump!", Get("Title").GetComponent<Text>().text);
        PlayerPrefs.SetInt("language", 0);
        Play.Run("wait 0");
        Assert.Equal("Прыгай!", Get("Title").GetComponent<Text>().text);
    }

    [Fact]
    public void BackgroundFadesAndShowsOneSakura()
    {
        Load(1);
        Assert.Equal(0, Get("S1").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1, Get("S2").GetComponent<SpriteRenderer>().color.a);
        Play.Run("wait 20");
        Assert.True(Get("S1").GetComponent<SpriteRenderer>().color.a > 0);
        Assert.True(Get("S2").GetComponent<SpriteRenderer>().color.a < 1);
        GameObject sakura = Assert.Single(GameObject.all, obj => obj.name.StartsWith("Sakura") && obj.activeSelf);
        Assert.Equal(sakura.GetComponent<SakuraPos>().posStart.y, sakura.transform.position.y);
    }

    [Fact]
    public void PlatformsSpawnAheadByScoreAndGoBehind()
    {
        Load(2);
        // A kinematic body and a disabled CamFollow keep the player and camera where they are put.
        // Platforms behind the camera are only checked once following resumes below.
        Body.isKinematic = true;
        CamFollow follow = Camera.main.GetComponent<CamFollow>();
        follow.enabled = false;
        // With the player at x 60, the farthest platform after 20 steps lies at 70 to 75. Every
        // board sits within 0.2 of y -1 and is spaced 4 to 5 apart while ScoreS is 0.
        Get("Player").transform.position = new Vector3(60, 0, 0);
        Play.Run("wait 20");
        Assert.All(GameObject.all.Where(obj => obj.name.StartsWith("Platform")), obj => Assert.Equal("Platform0(Clone)", obj.name));
        Vector3[] boards = GameObject.all.Where(obj => obj.name.StartsWith("Platform")).Select(obj => obj.transform.position).OrderBy(at => at.x).ToArray();
        Assert.InRange(boards.Last().x, 70, 75);
        Assert.All(boards, at => Assert.InRange(at.y, -1.2f, -0.8f));
        Assert.All(boards.Skip(1).Zip(boards, (next, at) => next.x - at.x), gap => Assert.InRange(gap, 4, 5));
        Assert.Contains(GameObject.all, obj => obj.name == "Coin(Clone)");

        int coins = GameObject.all.Count(obj => obj.name == "Coin(Clone)");
        // At ScoreS 10 the gaps widen to 5 to 6, platform types other than Platform0 appear, and
        // no further coins spawn.
        GameManager.ScoreS = 10;
        Get("Player").transform.position = new Vector3(boards.Last().x + 20, 0, 0);
        Play.Run("wait 20");
        // Only platforms at or past the earlier farthest one are measured, so gaps spawned at
        // score 0 don't mix in.
        float[] later = GameObject.all.Where(obj => obj.name.StartsWith("Platform")).Select(obj => obj.transform.position.x).Where(x => x >= boards.Last().x).OrderBy(x => x).ToArray();
        Assert.All(later.Skip(1).Zip(later, (next, x) => next - x), gap => Assert.InRange(gap, 5, 6));
        Assert.Contains(GameObject.all, obj => obj.name.StartsWith("Platform") && obj.name != "Platform0(Clone)");
        Assert.Equal(coins, GameObject.all.Count(obj => obj.name == "Coin(Clone)"));

        follow.enabled = true;
        Play.Run("wait 0");
        // Once the camera follows again, no platform stays more than 10 units behind the camera's
        // x, yet some remain.
        Assert.DoesNotContain(GameObject.all, obj => obj.name.StartsWith("Platform") && obj.transform.position.x + 10 < Camera.main.transform.position.x);
        Assert.Contains(GameObject.all, obj => obj.name.StartsWith("Platform"));
    }

    [Fact]
    public void HoldChargesAndReleaseJumpsWithTheSkin()
    {
        // Skin 2 selects the ground2 and air2 sprites.
        PlayerPrefs.SetInt("Skin", 2);
        Load(2);
        Play.Run("wait 50");
        Assert.Equal("ground2", Get("Player").GetComponent<SpriteRenderer>().sprite.name);
        // Holding for 25 steps releases a jump at (5, 5) and sets a clip whose name starts with
        // "jump".
        Play.Run("hold 25");
        Assert.Equal(5, Body.velocity.x, 2);
        Assert.Equal(5, Body.velocity.y, 2);
        Assert.StartsWith("jump", Get("Player").GetComponent<AudioSource>().clip.name);
        Play.Run("wait 5");
        Assert.Equal("air2", Get("Player").GetComponent<SpriteRenderer>().sprite.name);

        // With BGM 1 set after the first landing, the next jump prints no sound line.
        PlayerPrefs.SetInt("BGM", 1);
        Until(() => GameManager.ScoreS > 0);
        Play.Run("wait 5");
        Assert.DoesNotContain("[sound]", Printed("hold 25"));
    }

    [Fact]
    public void PointsAreBankedOnLandingAndThePopupClearsThem()
    {
        Load(2);
        // A sideways push of 1 ends with FirstBoard gone and x velocity 0 once the player has
        // landed.
        Body.velocity = new Vector2(1, 0);
        Play.Run("wait 50");
        Assert.DoesNotContain(GameObject.all, obj => obj.name == "FirstBoard");
        Assert.Equal(0, Body.velocity.x);
        Play.Run("hold 25");
        Until(() => GameManager.ScorePrev > 0);
        int before = GameManager.ScorePrev;
        // A coin taken in flight adds 10 to 100, in steps of 10, to ScorePrev only. ScoreS stays 0
        // until landing.
        UnityEngine.Object.Instantiate(Get("GameManager").GetComponent<GameManager>().Coin, Get("Player").transform.position, Quaternion.identity);
        Play.Run("wait 0");
        Assert.InRange(GameManager.ScorePrev - before, 10, 100);
        Assert.Equal(0, (GameManager.ScorePrev - before) % 10);
        Assert.Equal(0, GameManager.ScoreS);

        // On landing, ScoreS takes the whole ScorePrev. The total ends in 1 while coin points are
        // multiples of 10, and the body stops dead.
        Until(() => GameManager.ScoreS > 0);
        Assert.Equal(GameManager.ScorePrev, GameManager.ScoreS);
        Assert.Equal(1, GameManager.ScoreS % 10);
        Assert.Equal(new Vector2(0, 0), Body.velocity);
        Play.Run("wait 0");
        Assert.Equal("land", Get("Player").GetComponent<AudioSource>().clip.name);
        Assert.Equal("+" + GameManager.ScoreS, Get("ScorePrev").GetComponent<Text>().text);
        // After 45 more steps the "+N" popup is hidden, ScorePrev is back to 0, and the score and
        // record show the banked total.
        Play.Run("wait 45");
        Assert.Equal(0, GameManager.ScorePrev);
        Assert.False(Get("ScorePrev").GetComponent<Text>().enabled);
        Assert.Equal(GameManager.ScoreS.ToString(), Get("Score").GetComponent<Text>().text);
        Assert.Equal(GameManager.ScoreS, PlayerPrefs.GetInt("RecordS"));
    }

    [Fact]
    public void RecordOnlyRises()
    {
        PlayerPrefs.SetInt("RecordS", 50);
        Load(2);
        // A score of 20 below the saved record of 50 leaves it at 50. A score of 60 replaces it
        // and is shown.
        GameManager.ScoreS = 20;
        Play.Run("wait 0");
        Assert.Equal(50, PlayerPrefs.GetInt("RecordS"));
        GameManager.ScoreS = 60;
        Play.Run("wait 1");
        Assert.Equal("60", Get("Record").GetComponent<Text>().text);
    }

    [Fact]
    public void CameraFollowsThePlayerOnX()
    {
        Load(2);
        Body.isKinematic = true;
        // With the player at (7, 2), the camera goes to (10, 0): it keeps a +3 offset on x and
        // ignores y.
        Get("Player").transform.position = new Vector3(7, 2, 0);
        Play.Run("wait 0");
        Assert.Equal(10, Camera.main.transform.position.x);
        Assert.Equal(0, Camera.main.transform.position.y);
    }

    [Fact]
    public void PauseFreezesAndResumesButNotAfterAFall()
    {
        Load(2);
        Play.Run("wait 50");
        Play.Run("GameManager Pause");
        Assert.True(Shown("PausePanel") && !Shown("MainPanel"));
        Assert.Equal(0, Time.timeScale);
        // Input during the pause must not launch the body.
        Play.Run("hold 25");
        Assert.Equal(0, Body.velocity.x);
        Play.Run("GameManager Pause");
        Assert.True(Shown("MainPanel") && !Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);

        // After a fall to y -7, Pause leaves PausePanel hidden while time stays frozen at 0.
        Get("Player").transform.position = new Vector3(0, -7, 0);
        Play.Run("wait 10");
        Play.Run("GameManager Pause");
        Assert.False(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void FallEndsTheRunWithAnAdEveryThirdTime()
    {
        Load(2);
        for(int fall = 1; fall <= 3; fall++)
        {
            // fall / 3 gives BGM 0, 0, 1, so the fall sound prints on falls 1 and 2 only. The
            // interstitial comes on fall 3 as the Ads counter wraps from 2 back to 0.
            PlayerPrefs.SetInt("BGM", fall / 3);
            Get("Player").transform.position = new Vector3(0, -7, 0);
            string printed = Printed("wait 10");
            Assert.True(Shown("FallPanel"));
            Assert.Equal(0, Time.timeScale);
            Assert.Equal(fall < 3, printed.Contains("[sound] fall plays"));
            Assert.Equal(fall == 3, printed.Contains("[ad] interstitial"));
            Assert.Equal(fall % 3, PlayerPrefs.GetInt("Ads"));
            Play.Run("GameManager RestartLVL");
        }
    }

    [Fact]
    public void RestartReportsBanksAndStartsFromZero()
    {
        // Loading the menu first signs the player in, as MenuOpensSignedInWithTheSavedSound shows,
        // before the game reports to the leaderboard.
        Load(1);
        Load(2);
        GameManager.ScoreS = 7;
        Play.Run("wait 0");
        Assert.Contains("[leaderboard] LEADERBOARD_ID", Printed("GameManager RestartLVL"));
        // Restarting banks the score as money (7 in, 7 out) and the next scene starts from 0.
        Assert.Equal(7, Money);
        Play.Run("wait 0");
        Assert.Equal(0, GameManager.ScoreS);
        Assert.Equal("0", Get("Score").GetComponent<Text>().text);
    }

    [Fact]
    public void ContinueNeedsAConnectionAndTenCoins()
    {
        Load(2);
        GameManager.ScoreS = 7;
        PlayerPrefs.SetInt("Money", 15);
        // When offline, ContinueLVL shows Noenternet and charges nothing.
        Application.internetReachability = NetworkReachability.NotReachable;
        Play.Run("GameManager ContinueLVL");
        Assert.True(Shown("Noenternet"));
        Assert.Equal(15, Money);
        Play.Run("GameManager CloseInternet");
        Assert.False(Shown("Noenternet"));

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Nine coins are one short, so Nomoney shows. Exactly ten are spent down to 0, and the
        // score of 7 is kept.
        PlayerPrefs.SetInt("Money", 9);
        Play.Run("GameManager ContinueLVL");
        Assert.True(Shown("Nomoney"));
        Assert.Equal(9, Money);
        Play.Run("GameManager NomoneyCL");
        Assert.False(Shown("Nomoney"));

        PlayerPrefs.SetInt("Money", 10);
        Play.Run("GameManager ContinueLVL");
        Assert.Equal(0, Money);
        Assert.Equal(7, GameManager.ScoreS);
        Assert.Equal(0, PlayerPrefs.GetInt("Continue"));
        Assert.False(Shown("Nomoney"));
    }

    [Fact]
    public void BackToMenuPaysTheTierBonusAndTheScore()
    {
        Load(2);
        // Money comes out as score plus a tier bonus: 9 gives 9 + 1, 10 gives 10 + 10, 100 gives
        // 100 + 100.
        foreach((int score, int money) in new[] { (9, 10), (10, 20), (100, 200) })
        {
            PlayerPrefs.SetInt("Money", 0);
            GameManager.ScoreS = score;
            Get("GameManager").SendMessage("GotoMenu");
            Assert.Equal(money, Money);
        }
        // The menu scene has loaded only after the following step.
        Play.Run("wait 0");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void GameLeaderboardReportsANewRecord()
    {
        PlayerPrefs.SetInt("RecordS", 5);
        Load(1);
        Load(2);
        // A score of 3 is below the record of 5, so nothing is reported. A score of 6 beats it and
        // is sent to the leaderboard.
        GameManager.ScoreS = 3;
        Play.Run("wait 0");
        Assert.DoesNotContain("[leaderboard]", Printed("GameManager OpenLeaderBoard"));
        GameManager.ScoreS = 6;
        Play.Run("wait 0");
        Assert.Contains("[leaderboard] LEADERBOARD_ID", Printed("GameManager OpenLeaderBoard"));
    }

    [Fact]
    public void SimpleJumpChargesThreeHundredASecond()
    {
        // A bare kinematic body with only Jump attached shows the charge without any scene around
        // it.
        GameObject body = new GameObject("Body");
        body.AddComponent<Rigidbody2D>().isKinematic = true;
        body.AddComponent<BoxCollider2D>();
        body.AddComponent<Jump>();
        Play.Run("hold 50");
        // After 50 held steps, x reaches 6 and y ends at 6 - 9.81, to one decimal place.
        Assert.Equal(6, body.GetComponent<Rigidbody2D>().velocity.x, 2);
        Assert.Equal(6 - 9.81f, body.GetComponent<Rigidbody2D>().velocity.y, 1);
    }
}
