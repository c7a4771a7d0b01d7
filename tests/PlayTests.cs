/*
 * Plays whole rounds through the menus with Player's Click, Touch and FireAt helpers, then checks
 * what the running game leaves behind: tagged targets, the main camera's pose, the gun's counters,
 * HUD texts, saved preferences and the one-shot clips played on the main camera's AudioSource.
 * Most tests start from ToMenu with preferences that unlock guns or set coins, and many end by
 * asserting that the engine logged no errors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

public class PlayTests
{
    static GameObject[] Tagged(string tag) => Engine.SceneObjects.Where(g => g.tag == tag).ToArray();
    /// <summary>
    /// Bottle expects exactly one object tagged Bottle; Shots counts how often a named clip was
    /// played as a one-shot on the main camera.
    /// </summary>
    static GameObject Bottle => Tagged("Bottle").Single();
    static int Shots(string clip) => Camera.main.GetComponent<AudioSource>().oneShots.Count(c => c.name == clip);

    [Fact]
    public void PlayBuildsTheChosenGunPointerCameraAndTheLevelsObjectsAndAMenuLevelUnloadsThem()
    {
        ToMenu(("Availabe2", 1));
        var expected = new[]
        {
            (new Vector3(42.13f, 20.08f, -18.62f), 180f, "Bottle", 1),
            (new Vector3(24.89472f, 13.31228f, -64.1814f), 270f, "HumanBody", 3),
            (new Vector3(2.650141f, 44.26188f, 160.1708f), 180f, "Hbody", 2),
            (new Vector3(96.64268f, 44.26188f, 123.5464f), 270f, "CircleMove", 25),
        };
        // Every level but 3 starts with GUN2; level 3 sets GunNO to 3 directly and expects the
        // REVOLVER with 40 rounds instead of the M-80 with 30. Targets must lie within 50 of the
        // listed pose and the camera within 1.01 of it at the listed yaw.
        for (int level = 1; level <= 4; level++)
        {
            Click("Level" + level);
            if (level == 3) PlayerPrefs.SetInt("GunNO", 3); else Click("GUN2");
            // Play runs under a comma decimal locale, and the poses below must still match.
            InCommaLocale(() => Click("Play"));
            Frames(40);
            var (pose, yaw, tag, count) = expected[level - 1];
            Assert.All(Tagged(tag), g => Assert.True(Vector3.Distance(pose, g.transform.position) < 50f, $"{g.name} at {g.transform.position}"));
            Assert.Equal(level == 3 ? "REVOLVER" : "M-80", GameObject.Find("FloatingPOint(Clone)").transform.GetChild(0).name.Replace("(Clone)", ""));
            Assert.NotNull(GameObject.Find("Main Camera/Pointer(Clone)"));
            Assert.True(Vector3.Distance(pose, Camera.main.transform.position) < 1.01f);
            Assert.Equal(yaw, Camera.main.transform.eulerAngles.y, 0.01f);
            Assert.Equal(count, Tagged(tag).Length);
            Assert.Equal(level == 3 ? 40 : 30, Gun.ibulletCount);
            Click("Pause");
            Click("Menu");
        }
        // One frame after a level is clicked on the menu, every gameplay object from the rounds
        // above is gone, ring targets included.
        Click("Level1");
        Frames(1);
        foreach (var name in new[] { "GameplayHandler(Clone)", "Main Camera/Pointer(Clone)", "FloatingPOint(Clone)", "WareHouse(Clone)", "LevelManager(Clone)" })
            Assert.Null(GameObject.Find(name));
        Assert.Empty(Tagged("CircleMove"));
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void ATapFiresAlongTheAimScoresAndABottleHitMovesTheBottle()
    {
        ToMenu(("Coin", 7));
        var gun = Play(1);
        Vector3 spot = Bottle.transform.position;
        FireAt(Bottle);
        // One hit from a full magazine of 20 leaves 19 rounds, 100 points, coins 7 + 100/10 = 17
        // and one Fire clip; the score text changes at once, the rounds text only after the next
        // frame.
        Assert.Equal((19, 100, 17, 1), (gun.ibulletCount, gun.miScore, Pref("Coin"), Shots("Fire")));
        Assert.Equal("100", Text("Score"));
        Frames(1);
        Assert.Equal("19", Text("Rounds"));
        Assert.Equal("+100", GameObject.Find("PlusText(Clone)").GetComponent<TextMesh>().text);
        Assert.NotNull(GameObject.Find("BottleExplosion(Clone)"));
        Frames(5);
        // Five frames after the hit the bottle has moved and the break clip has played once.
        Assert.NotEqual(spot, Bottle.transform.position);
        Assert.Equal(1, Shots("BottleBreak"));

        // Aiming 10 above the bottle misses: a round is spent, the score stays and a bullet hole
        // appears.
        FireAt(Bottle, new Vector3(0, 10, 0));
        Assert.Equal((18, 100), (gun.ibulletCount, gun.miScore));
        Assert.NotNull(GameObject.Find("BulletHole(Clone)"));
        FireAt(Bottle);
        // Two hits out of three shots give accuracy 66, two thirds as a whole percentage, and
        // money 20 for 200 points.
        Assert.Equal((200, 66, 20), (gun.miScore, gun.iAccuracy, gun.iMoney));

        Frames(15);
        // A swipe from (1000, 200) down to (1000, 500) spends a round; then a mouse click at
        // (1000, 200), aimed at the bottle, fires too and scores 100.
        Touch(1000, 200, TouchPhase.Began);
        for (int i = 0; i < 5; i++) Touch(1000, 500, TouchPhase.Moved);
        Touch(1000, 500, TouchPhase.Ended);
        Assert.Equal(16, gun.ibulletCount);
        int score = gun.miScore;
        Frames(15);
        AimAt(Bottle.transform.position);
        Engine.Mouse(1000, 200, true);
        Frames(1);
        Assert.Equal((15, score + 100), (gun.ibulletCount, gun.miScore));

        // With an empty magazine a shot scores nothing and plays the Empty clip once, yet GunAnim
        // still plays.
        gun.ibulletCount = 0;
        FireAt(Bottle);
        Assert.Equal((0, score + 100, 1), (gun.ibulletCount, gun.miScore, Shots("Empty")));
        Assert.Equal("GunAnim", Gun.mgoGun.GetComponent<UnityEngine.Animation>().played.Last());
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void HumanAndSlidingTargetsFallWhenHitAndStandAgain()
    {
        foreach (var (level, tag) in new[] { (2, "HumanBody"), (3, "Hbody") })
        {
            ToMenu();
            var gun = Play(level);
            Frames(60);
            var body = Tagged(tag).First();
            // Level 2 bodies are hit 3 above their origin, level 3 bodies 5.5 above; the parent
            // falls to 85-90 degrees pitch and later stands, read as under 1 or over 359 because
            // eulerAngles wrap at 360.
            float lift = level == 2 ? 3f : 5.5f;
            FireAt(body, new Vector3(0, lift, 0));
            Assert.True(gun.miScore > 0);
            Frames(60);
            Assert.InRange(body.transform.parent.eulerAngles.x, 85f, 90f);
            Frames(240);
            Assert.True(body.transform.parent.eulerAngles.x < 1f || body.transform.parent.eulerAngles.x > 359f);
        }
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void TwentyFiveRingPiecesBringThreeNewRingsAndTwentySeconds()
    {
        ToMenu(("Availabe3", 1));
        Click("Level4");
        Click("GUN3");
        Click("Play");
        Frames(40);
        var gun = Gun;
        // 24 hits at 300 points each leave one piece; the 25th brings 25 new pieces and adds close
        // to 20 seconds, less the countdown of the frame that passes.
        for (int i = 0; i < 24; i++) FireAt(Tagged("CircleMove").First());
        Assert.Single(Tagged("CircleMove"));
        Assert.Equal(24 * 300, gun.miScore);
        float before = gun.mfGameOverTimer;
        FireAt(Tagged("CircleMove").First());
        Frames(1);
        Assert.Equal(25, Tagged("CircleMove").Length);
        Assert.InRange(gun.mfGameOverTimer - before, 19.5f, 20f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DraggingTheReloadTriggerDownRefillsTheMagazine()
    {
        ToMenu();
        var gun = Play(1);
        // Emptied, the HUD shows 0 a frame later and the reload sign appears. The trigger's screen
        // point comes from the HUD camera: a 40-pixel drag down does not reload, 80 pixels refills
        // 20 rounds with one Reload clip, and ten frames later the trigger is back at y 2.86 with
        // the sign hidden.
        gun.ibulletCount = 0;
        Frames(1);
        Assert.Equal("0", Text("Rounds"));
        Assert.True(Part("ReloadSign").GetComponent<SpriteRenderer>().enabled);
        var hud = GameObject.Find("HUDcamara").GetComponent<Camera>();
        Vector3 at = hud.WorldToScreenPoint(GameObject.Find("Trigger(Clone)").transform.position);
        Touch(at.x, at.y, TouchPhase.Began);
        Touch(at.x, at.y - 40, TouchPhase.Moved);
        Assert.Equal(0, gun.ibulletCount);
        Touch(at.x, at.y - 80, TouchPhase.Moved);
        Touch(at.x, at.y - 80, TouchPhase.Ended);
        Assert.Equal((20, 1), (gun.ibulletCount, Shots("Reload")));
        Frames(10);
        Assert.Equal("20", Text("Rounds"));
        Assert.False(Part("ReloadSign").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(2.86f, GameObject.Find("Trigger(Clone)").transform.position.y, 0.01f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void DragsTurnTheViewItWandersAtRestGyroTurnsItAndTheCrosshairSpreads()
    {
        ToMenu();
        Play(1);
        Transform cam = Camera.main.transform;
        Transform pointer = GameObject.Find("Main Camera/Pointer(Clone)").transform;
        float Spread() => Vector3.Distance(pointer.position, pointer.FindChild("Right").position);
        Vector3 rest = cam.position;
        // Left alone for 120 frames the view keeps yaw 180 while the camera wanders, moved but
        // within 1.5 of where it started.
        Frames(120);
        Assert.Equal(180f, cam.eulerAngles.y, 0.01f);
        Assert.True(Vector3.Distance(rest, cam.position) > 0.001f && Vector3.Distance(rest, cam.position) <= 1.5f);

        Touch(300, 300, TouchPhase.Began);
        // Dragging 95 pixels left in 5-pixel steps turns yaw into 150-179 and spreads the
        // crosshair's right arm past 0.14; after holding and letting go, ten frames bring it back
        // under 0.11.
        for (int i = 0; i < 20; i++) Touch(300 - 5 * i, 300, TouchPhase.Moved);
        Assert.InRange(cam.eulerAngles.y, 150f, 179f);
        Assert.True(Spread() > 0.14f);
        for (int i = 0; i < 20; i++) Touch(205, 300, TouchPhase.Stationary);
        Touch(205, 300, TouchPhase.Ended);
        Frames(10);
        Assert.True(Spread() < 0.11f);
        // A drag whose end jumps to (350, 650) leaves the view still afterwards: 60 frames later
        // yaw has not changed.
        Touch(300, 300, TouchPhase.Began);
        Touch(350, 300, TouchPhase.Moved);
        Touch(350, 650, TouchPhase.Ended);
        float turned = cam.eulerAngles.y;
        Frames(60);
        Assert.Equal(turned, cam.eulerAngles.y, 0.01f);

        Click("Pause");
        Click("Settings");
        Click("Control");
        Click("Back");
        Click("Resume");
        float yaw = cam.eulerAngles.y;
        // After passing through the Control setting and resuming, a gyro reading of (0, 1) takes
        // 30 degrees off yaw over 60 frames.
        Engine.SetGyro(0, 1);
        Frames(60);
        Assert.Equal(yaw - 30f, cam.eulerAngles.y, 0.5f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PitchStaysWithinThirtyDegreesWhateverTheDragAndALeftDragTurnsLeftPastYawZero()
    {
        ToMenu();
        Play(1);
        Transform cam = Camera.main.transform;
        // Holding a drag down, then up, over 200 stationary samples must keep pitch within 30
        // degrees either side of level, which eulerAngles report as 0-30 or 330-360.
        foreach (var (from, to) in new[] { (50f, 500f), (500f, 50f) })
        {
            Touch(300, from, TouchPhase.Began);
            for (int i = 0; i < 200; i++)
            {
                Touch(300, to, TouchPhase.Stationary);
                float x = cam.eulerAngles.x;
                Assert.True(x <= 30.01f || x >= 329.99f, $"pitch {x}");
            }
            Touch(300, to, TouchPhase.Ended);
        }
        // From yaw 10, a 300-pixel drag left must pass through 0 and wrap to 330-355 rather than
        // stop at zero, leaving pitch near level.
        cam.eulerAngles = new Vector3(0, 10, 0);
        Touch(600, 300, TouchPhase.Began);
        for (int i = 0; i < 20; i++) Touch(300, 300, TouchPhase.Moved);
        Assert.InRange(cam.eulerAngles.y, 330f, 355f);
        Assert.True(cam.eulerAngles.x < 3f || cam.eulerAngles.x > 357f, $"pitch {cam.eulerAngles.x}");
    }

    [Fact]
    public void TheRoundCountsDownWarnsUnderEightSecondsAndEndsInExtraTime()
    {
        ToMenu(("Coin", 1000));
        var gun = Play(1);
        // After 60 frames the timer text shows the timer to one place, at 58.2 to 58.5. No Alarm
        // plays in the next 50 * 60 frames; in the 5 * 60 after, under eight seconds, 4 or 5
        // alarms play and the red blink appears.
        Frames(60);
        Assert.Equal(gun.mfGameOverTimer.ToString("0.0"), Text("Timer"));
        Assert.InRange(gun.mfGameOverTimer, 58.2f, 58.5f);
        Frames(50 * 60);
        Assert.Equal(0, Shots("Alarm"));
        Frames(5 * 60);
        Assert.InRange(Shots("Alarm"), 4, 5);
        Assert.NotNull(GameObject.Find("BlinkRed(Clone)"));
        // Running out shows the extra time screen with the timer at 0 and the camera paused; Yes
        // returns to the HUD with about 19 seconds left after 60 frames.
        Frames(4 * 60);
        Assert.Equal(("ExtraTimeScreen", 0f, true), (Shown, gun.mfGameOverTimer, Camera.main.GetComponent<CamaraScripts>().mbpause));
        Click("Yes");
        Frames(60);
        Assert.Equal("HudScreen", Shown);
        Assert.InRange(gun.mfGameOverTimer, 18.9f, 19.1f);
        Assert.Empty(Engine.Errors);
    }

    [Fact]
    public void PointsAreAHundredWithinOneOrAHundredOverTheDistanceTimesTheGunAndCoinsCarryOverTens()
    {
        for (int gunNo = 1; gunNo <= 3; gunNo++)
        {
            ToMenu(("Availabe2", 1), ("Availabe3", 1), ("Coin", 0));
            Click("Level1");
            Click("GUN" + gunNo);
            Click("Play");
            Frames(40);
            var gun = Gun;
            // Each pass starts with no coins. The first shot, offset (0, 0.8975, 0.75) from the
            // bottle, scores 85 times the gun number; the second hits and adds 100 times it. Coins
            // stay the integer tenth of the total: with gun 2, 170 gives 17 and 370 gives 37.
            FireAt(Bottle, new Vector3(0, 0.8975f, 0.75f));
            Assert.Equal(85 * gunNo, gun.miScore);
            Assert.Equal(85 * gunNo / 10, Pref("Coin"));
            Frames(5);
            FireAt(Bottle);
            Assert.Equal(185 * gunNo, gun.miScore);
            Assert.Equal(185 * gunNo / 10, Pref("Coin"));
        }
    }

    [Fact]
    public void TheLevelOneBottleNeverStandsTwiceOnTheSameSpot()
    {
        ToMenu(("Availabe3", 1));
        Click("Level1");
        Click("GUN3");
        Click("Play");
        Frames(40);
        // After each of 12 hits and five frames, the bottle must stand somewhere other than its
        // last spot, with at least three distinct spots overall.
        var spots = new List<Vector3> { Bottle.transform.position };
        for (int i = 0; i < 12; i++)
        {
            FireAt(Bottle);
            Frames(5);
            Assert.NotEqual(spots.Last(), Bottle.transform.position);
            spots.Add(Bottle.transform.position);
        }
        Assert.True(spots.Distinct().Count() >= 3);
    }
}
