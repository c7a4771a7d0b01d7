/*
 * Walks the screens from first launch: default prefs, the loading bar, the menu, gun selection,
 * settings and the shop. The tests check screen changes, prefs, coin totals and the request types
 * collected by Interactor. BackLeadsTo sets a return key, shows a screen directly and checks where
 * Back or Escape leads for each value.
 */
using System.Linq;
using AndroidSide;
using UnityEngine;
using Xunit;
using static Player;

public class ScreenTests
{
    [Fact]
    public void FirstLaunchWritesDefaultsLoadsGamePlayAndALaterLaunchKeepsThePlayersValues()
    {
        // Launch with no prefs, so the first frame must write every default listed below.
        Launch();
        Frames(1);
        foreach (var (key, value) in new[] { ("DailyBonus", 1), ("Level", 1), ("RateCount", 4), ("FirstTime", 1), ("Music", 1), ("Sound", 1), ("Control", 0) })
            Assert.Equal(value, Pref(key));
        Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
        // The interactor is kept so it can be checked as the same object once loading ends.
        var interactor = GameObject.Find("UnityInteractor");
        var bar = GameObject.Find("LoadingScreen/ProgressBar");
        Frames(60);
        // The bar stays at 0 for the first 60 frames and then rises. Its x scale follows the
        // progress value.
        Assert.Equal(0f, bar.GetComponent<LoadingProgressBar>()._fProgressValue);
        Frames(4);
        Assert.InRange(bar.GetComponent<LoadingProgressBar>()._fProgressValue, 0.1f, 0.5f);
        Assert.Equal(bar.GetComponent<LoadingProgressBar>()._fProgressValue, bar.transform.localScale.x);
        Frames(10);
        Assert.Null(GameObject.Find("LoadingScreen"));
        Assert.NotNull(GameObject.Find("GameManager"));
        Assert.Same(interactor, GameObject.Find("UnityInteractor"));
        Assert.Equal("MenuScreen", Shown);

        PlayerPrefs.SetInt("Music", 0);
        PlayerPrefs.SetInt("Level", 3);
        // Relaunch reuses the same file, so the player's values survive. Music at 0 keeps the
        // camera's audio silent.
        Relaunch();
        Frames(1);
        Assert.Equal(0, Pref("Music"));
        Assert.Equal(3, Pref("Level"));
        Assert.False(Camera.main.GetComponent<AudioSource>().isPlaying);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void MenuShowsCoinsAndLevelAndSendsItsRequestsAndASecondEscapeQuits()
    {
        ToMenu(("FirstTime", 1), ("Music", 1), ("Coin", 1234), ("Level", 3));
        Assert.Equal("1234", Text("Coins"));
        // The glow sits over the button of the saved level.
        Assert.Equal(Part("Level3").transform.position.x, Part("Glow").transform.position.x);
        Assert.Equal("MenuMusic", Camera.main.GetComponent<AudioSource>().clip.name);
        Click("MoreGames");
        Click("LeaderBoard");
        // MoreGames sends request 9 and LeaderBoard sends 7.
        Assert.Equal(new[] { 9, 7 }, Sent.Skip(Sent.Count - 2));
        Click("Settings");
        Assert.Equal(("SettingScreen", 1), (Shown, Pref("Back")));
        Click("Back");
        Click("Money");
        Assert.Equal(("ShopScreen", 4), (Shown, Pref("ShopBack")));
        Escape();
        // Escape from the shop returns to the menu. Picking level 4 opens gun selection and saves
        // Level as 4.
        Click("Level4");
        Assert.Equal(("GunSelectionScreen", 4), (Shown, Pref("Level")));
        Escape();
        Assert.Equal("MenuScreen", Shown);
        // The first Escape on the menu only sends request 14. The second one quits.
        Escape();
        Assert.Equal(14, Sent.Last());
        Assert.False(Engine.QuitRequested);
        Escape();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void GunSelectionSetsTheGunBuysWithCoinsAndOpensTheShopWhenShort()
    {
        ToMenu(("FirstTime", 1), ("Coin", 12000));
        Click("Level1");
        Assert.Equal(("REVOLVER", 1), (Text("GunName"), Pref("GunNO")));
        Assert.Equal(15.000001f, Part("Accuracy").GetComponent<ProgressBar>()._fProgressValue);
        Click("GUN2");
        // Buying the M-80 takes 12000 down to 7000, marks it available, and hides its price and
        // lock.
        Assert.Equal(("M-80", 2, 1, 7000), (Text("GunName"), Pref("GunNO"), Pref("Availabe2"), Pref("Coin")));
        Assert.Equal(("7000", false, false), (Text("Coins"), Part("GUN2").transform.FindChild("Price").gameObject.activeSelf,
                                             Part("GUN2").transform.FindChild("Lock").GetComponent<SpriteRenderer>().enabled));
        Assert.Equal(Part("GUN2").transform.position.x, Part("Glow").transform.position.x);
        Assert.Equal(25f, Part("Power").GetComponent<ProgressBar>()._fProgressValue);
        Click("GUN2");
        // Choosing a bought gun again costs nothing.
        Assert.Equal(7000, Pref("Coin"));
        Click("GUN3");
        // With 7000 coins the third gun can't be bought: GunNO becomes 3, but Availabe3 stays 0
        // and the shop opens with ShopBack 1.
        Assert.Equal(("ShopScreen", 1, 3, 0), (Shown, Pref("ShopBack"), Pref("GunNO"), Pref("Availabe3")));
        Click("Back");
        Click("Settings");
        Assert.Equal(("SettingScreen", 2), (Shown, Pref("Back")));
        Click("Back");
        Click("Money");
        Assert.Equal(("ShopScreen", 1), (Shown, Pref("ShopBack")));
        Click("Back");
        Click("Back");
        Assert.Equal("MenuScreen", Shown);
        Click("Level1");
        Click("Play");
        Assert.Equal("HudScreen", Shown);
        Assert.NotNull(GameObject.Find("GameplayHandler(Clone)"));
    }

    [Fact]
    public void SettingsToggleMusicSoundAndControlAndGoBackToTheScreenThatOpenedThem()
    {
        ToMenu(("FirstTime", 1), ("Music", 1), ("Sound", 1));
        var audio = Camera.main.GetComponent<AudioSource>();
        Click("Settings");
        Click("SoundBtn");
        Frames(10);
        // The music knob sits at x 0.23 when off and 1.07 when on, rounded to three places.
        Assert.Equal((0, false, 0.23), (Pref("Music"), audio.isPlaying, System.Math.Round(Part("MusicKnob").transform.position.x, 3)));
        Click("SoundBtn");
        Frames(10);
        Assert.Equal((1, true, 1.07), (Pref("Music"), audio.isPlaying, System.Math.Round(Part("MusicKnob").transform.position.x, 3)));
        Click("SfxBtn");
        Soundhandler.Instance.PLayFireSound();
        // With sound off, the fire sound adds no one-shot. Turned back on, it adds exactly one.
        Assert.Empty(audio.oneShots);
        Click("SfxBtn");
        Soundhandler.Instance.PLayFireSound();
        Assert.Single(audio.oneShots);
        Click("Control");
        // Control switches between GYRO (1) and TOUCH (0) and sets the camera's flag to match.
        Assert.Equal(("GYRO", 1, true), (Text("Control"), Pref("Control"), Camera.main.GetComponent<CamaraScripts>().mbbyroScope));
        Click("Control");
        Assert.Equal(("TOUCH", 0, false), (Text("Control"), Pref("Control"), Camera.main.GetComponent<CamaraScripts>().mbbyroScope));
        Click("Back");
        Click("Level1");
        Click("Play");
        Frames(10);
        // Back values 1 to 4 lead to the menu, gun selection, pause and game over, the same values
        // the other tests saw written.
        BackLeadsTo("Back", "SettingScreen", "MenuScreen", "GunSelectionScreen", "PauseScreen", "GameOverScreen");
    }

    /// <summary>With the key at 1..4 in turn, Back (odd) or Escape (even) on the screen leads to the matching screen.</summary>
    static void BackLeadsTo(string key, string screen, params string[] back)
    {
        for (int i = 1; i <= back.Length; i++)
        {
            PlayerPrefs.SetInt(key, i);
            // Showing the screen directly means only the pref decides where it returns.
            UIHandler.ShowScreen(screen);
            Frames(1);
            // Alternating covers both the Back button and the Escape key.
            if (i % 2 == 0) Escape(); else Click("Back");
            Assert.Equal(back[i - 1], Shown);
        }
    }

    [Fact]
    public void ShopPacksStayUnpaidFreeCashAddsFiveHundredAndBackReturns()
    {
        ToMenu(("FirstTime", 1), ("Coin", 100));
        Click("Money");
        Click("1_Doller");
        // With purchases answered as unpaid, the 1 pack sends request 12 with "2" and changes
        // neither coins nor RemoveAds.
        Assert.Equal((12, "2", (string)null), Interactor.Requests.Last());
        Assert.Equal((100, 0), (Pref("Coin"), Pref("RemoveAds")));
        Click("FreeCash");
        // FreeCash sends request 4 and adds 500: 100 + 500 = 600.
        Assert.Equal((4, 600, "600"), (Sent.Last(), Pref("Coin"), Text("Coins")));
        Interactor.AnswerPaid(true);
        Click("3_Doller");
        // Paid, the 3 pack adds 4000 coins, sets RemoveAds to 1 and empties the RemoveAds text.
        Assert.Equal((4600, 1, ""), (Pref("Coin"), Pref("RemoveAds"), Text("RemoveAds")));
        Click("Back");
        Click("Level1");
        Click("Play");
        Frames(10);
        // ShopBack values 1 to 4 match what gun selection, the extra time offer, game over and the
        // menu wrote earlier.
        BackLeadsTo("ShopBack", "ShopScreen", "GunSelectionScreen", "ExtraTimeScreen", "GameOverScreen", "MenuScreen");
        Assert.Empty(Engine.Errors);
    }
}
