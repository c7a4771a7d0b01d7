/*
 * Drives rounds to their end and checks the screens that follow: the extra time offer, game over
 * and pause. Each test starts from its own PlayerPrefs file through ToMenu, plays a level, and
 * forces the round out with RunOut. It then clicks through the buttons and asserts the screen
 * shown, the prefs written and the requests sent. Each test ends by checking that the engine
 * logged no errors.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class RoundEndTests
{
    static void RunOut(PlayerGun gun)
    {
        // At 0.05 seconds the timer runs out within the five frames that follow, so the extra time
        // screen opens without waiting out a whole round.
        gun.mfGameOverTimer = 0.05f;
        Frames(5);
        Assert.Equal("ExtraTimeScreen", Shown);
    }

    [Fact]
    public void ExtraTimeBuysTwentySecondsOrOpensTheShopAndNoSubmitsAndKeepsTheHighScore()
    {
        // With 500 coins the player can't pay the 1000 for extra time, and with HighScore2 at 0
        // the score of 300 becomes the new best for level 2.
        ToMenu(("FirstTime", 1), ("Coin", 500), ("HighScore2", 0));
        var gun = Play(2);
        gun.miScore = 300;
        RunOut(gun);
        Assert.Equal(" Do you want to play 20 seconds more for 1000  Coins?", Text("Question"));
        Click("Yes");
        Assert.Equal(("ShopScreen", 2), (Shown, Pref("ShopBack")));
        // Escape from the shop leads back to the offer, and Money reopens the shop with ShopBack
        // still 2. Then Back and Yes pay: 2500 - 1000 = 1500 coins, and AmountTime reads 2.
        PlayerPrefs.SetInt("Coin", 2500);
        Escape();
        Click("Money");
        Assert.Equal(("ShopScreen", 2), (Shown, Pref("ShopBack")));
        Click("Back");
        Click("Yes");
        Assert.Equal(("HudScreen", 1500, 2), (Shown, Pref("Coin"), Pref("AmountTime")));
        Assert.False(Camera.main.GetComponent<CamaraScripts>().mbpause);
        Frames(60);
        // The 60 frames take the bought twenty seconds down to about nineteen.
        Assert.InRange(gun.mfGameOverTimer, 18.9f, 19.1f);
        RunOut(gun);
        // The second offer costs 2000, not 1000.
        Assert.Contains("2000", Text("Question"));
        Click("No");
        Assert.Equal(("GameOverScreen", 300f), (Shown, PlayerPrefs.GetFloat("HighScore2")));
        // Request 5 carries the level and the score as strings.
        Assert.Contains(AndroidSide.Interactor.Requests, r => r == (5, "2", "300"));

        Click("ReStart");
        gun = Gun;
        gun.miScore = 200;
        // A lower score of 200 and Escape on the offer lead to game over, and the best stays 300.
        RunOut(gun);
        Escape();
        Assert.Equal(("GameOverScreen", 300f), (Shown, PlayerPrefs.GetFloat("HighScore2")));
        Assert.Equal("300", Text("HighScore"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void GameOverShowsTheRoundAsksForARatingEveryFifthGameAndItsButtonsLeadOn()
    {
        ToMenu(("FirstTime", 1), ("Coin", 40), ("RateCount", 4));
        var gun = Play(1);
        gun.miScore = 250;
        gun.iAccuracy = 50;
        gun.iMoney = 25;
        RunOut(gun);
        Click("No");
        // The 25 coins earned don't show in Coins, which still reads the 40 the run began with.
        Assert.Equal(("250", "50  %", "25", "40"), (Text("Score"), Text("Accuracy"), Text("CoinsEarned"), Text("Coins")));
        // RateCount starts at 4, so this opening is the fifth. It sends request 10 rather than 3,
        // and RateCount reads 1 afterwards.
        Assert.Equal((1, 10), (Pref("RateCount"), Sent.Last(s => s == 10 || s == 3)));
        Click("Settings");
        Assert.Equal(("SettingScreen", 4), (Shown, Pref("Back")));
        Click("Back");
        Click("Money");
        Assert.Equal(("ShopScreen", 3), (Shown, Pref("ShopBack")));
        Click("Back");
        Assert.Equal("GameOverScreen", Shown);
        Click("ReStart");
        Assert.Equal("HudScreen", Shown);
        Assert.NotSame(gun, Gun);
        RunOut(Gun);
        Frames(1850);
        AndroidSide.Interactor.Requests.Clear();
        Click("No");
        // RateCount rises each time the screen opens: the returns from settings and the shop counted too.
        Assert.Equal(4, Pref("RateCount"));
        Assert.Equal(new[] { 5, 3, 2 }, Sent);
        Escape();
        Assert.Equal("HudScreen", Shown);
        RunOut(Gun);
        Click("No");
        Click("Menu");
        Assert.Equal("MenuScreen", Shown);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PauseStopsPlayAndResumesRestartsOrLeads()
    {
        ToMenu(("FirstTime", 1));
        var gun = Play(3);
        Click("Pause");
        float left = gun.mfGameOverTimer;
        Frames(30);
        // While paused, the timer keeps the value it had for all 30 frames.
        Assert.Equal(("PauseScreen", left), (Shown, gun.mfGameOverTimer));
        Assert.True(Camera.main.GetComponent<CamaraScripts>().mbpause);
        Escape();
        Frames(30);
        Assert.Equal("HudScreen", Shown);
        // Escape on the pause screen resumes play, so the timer falls again.
        Assert.True(gun.mfGameOverTimer < left);
        Escape();
        Assert.Equal("PauseScreen", Shown);
        Click("Resume");
        Assert.Equal("HudScreen", Shown);
        Click("Pause");
        Click("Settings");
        Assert.Equal(("SettingScreen", 3), (Shown, Pref("Back")));
        Click("Back");
        Click("ReStart");
        Frames(5);
        Assert.Equal("HudScreen", Shown);
        Assert.NotSame(gun, Gun);
        // ReStart from pause builds a new gun whose timer starts at sixty seconds.
        Assert.Equal(60f, Gun.mfGameOverTimer, 0.2f);
        Click("Pause");
        Click("Menu");
        Assert.Equal("MenuScreen", Shown);
        Assert.Empty(Engine.Errors);
    }
}
