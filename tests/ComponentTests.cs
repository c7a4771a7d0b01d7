/*
 * Builds small scenes with Engine.Reset and Engine.Build, attaching one or a few game components
 * to bare objects, then advances frames, taps or touches through Player and asserts on positions,
 * angles, scales, texts, files and spawned objects. Each test starts from Scene, which gives the
 * engine a fresh temporary data folder and a fixed random seed, so saved files do not carry over
 * and random motion repeats between runs. Track samples a value after each frame to check both
 * ends of back-and-forth motion.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Player;

/// <summary>Components a scene designer attaches: each is built on an object as a scene would, then run by the engine.</summary>
public class ComponentTests
{
    /// <summary>
    /// Temporary folder passed to Engine.Reset as the data path; the save test looks for
    /// xmlsave.xml inside it. Every Scene call replaces it.
    /// </summary>
    static string data;

    /// <summary>
    /// Bare object at a position, turned only about the vertical axis by yaw degrees.
    /// </summary>
    static GameObject New(string name, Vector3 position = default, float yaw = 0)
    {
        var go = new GameObject(name);
        go.transform.position = position;
        go.transform.eulerAngles = new Vector3(0, yaw, 0);
        return go;
    }

    static void Scene(Action build)
    {
        data = Directory.CreateTempSubdirectory().FullName;
        Engine.Reset(1280, 720, null, data);
        // Seed 7 keeps any component that draws from UnityEngine.Random on the same course each
        // run.
        UnityEngine.Random.InitState(7);
        Engine.Build(build);
    }

    static GameObject MainCamera(Vector3 position)
    {
        // In Unity, Camera.main looks for the MainCamera tag, so components that ask for the main
        // camera get this one.
        var cam = New("Main Camera", position);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    /// <summary>
    /// Runs frames one at a time and returns the largest value read after any of them, with the
    /// smallest in min; a value swinging between -14 and 14 returns about 14 and sets min to about
    /// -14.
    /// </summary>
    static float Track(int frames, Func<float> read, out float min)
    {
        float max = float.MinValue;
        min = float.MaxValue;
        for (int i = 0; i < frames; i++)
        {
            Frames(1);
            max = Math.Max(max, read());
            min = Math.Min(min, read());
        }
        return max;
    }

    [Fact]
    public void SaveButtonPutsANewPathBlockOfTheChildrenAtTheTopOfTheFileOnlyWhenItExists()
    {
        GameObject path = null;
        Scene(() =>
        {
            path = New("Path");
            New("Bottle").transform.parent = path.transform;
            New("Stand", new Vector3(1.5f, 2, 3), 90).transform.parent = path.transform;
            New("Saver").AddComponent<Xmlsaving>()._goPath = path;
        });
        string file = Path.Combine(data, "xmlsave.xml");
        // With no xmlsave.xml present, the save tap must not create one.
        Tap(400, 50);
        Assert.False(File.Exists(file));
        File.WriteAllText(file, "<Settings><Path><Element Name=\"Old\" /></Path></Settings>");
        // Saving under a comma decimal locale must still write 1.5 with a point, which the Stand
        // check below reads back.
        InCommaLocale(() => Tap(400, 50));
        Tap(100, 400);
        // The new block comes first and the old one second, two Path elements in all.
        var first = System.Xml.Linq.XDocument.Load(file).Root.Elements("Path").ToArray();
        Assert.Equal(2, first.Length);
        Assert.Equal(new[] { "Bottle", "Stand" }, first[0].Elements("Element").Select(e => (string)e.Attribute("Name")));
        var stand = first[0].Elements("Element").Last();
        Assert.Equal(("1.5", "2", "3"), ((string)stand.Attribute("x"), (string)stand.Attribute("y"), (string)stand.Attribute("z")));
        // Yrot is parsed and compared within 0.01, while the position attributes must match their
        // text exactly.
        Assert.Equal(90f, float.Parse((string)stand.Attribute("Yrot")), 0.01f);
        Assert.Equal("Old", (string)first[1].Element("Element").Attribute("Name"));
    }

    [Fact]
    public void TargetsFallAndStandAndSlidersTurnAtTheirEnds()
    {
        TargetRotaion human = null;
        GameObject slider = null, mover = null, chain = null;
        Scene(() =>
        {
            human = New("Human").AddComponent<TargetRotaion>();
            slider = New("Slider");
            slider.AddComponent<LeftRight>();
            mover = New("Mover");
            mover.AddComponent<TargetMOve>();
            chain = New("Chain");
            chain.AddComponent<ChainFunction>();
        });
        // After 60 frames the human target has turned to yaw 270 without any input.
        Frames(60);
        Assert.Equal(270f, human.transform.eulerAngles.y, 0.5f);
        // A hit lays both the human and the slider over to a pitch of 85 to 90 degrees within 60
        // frames; 240 frames later both stand again, under 1 degree.
        human.SetHit(true);
        slider.GetComponent<LeftRight>().SetHit(true);
        Frames(60);
        Assert.InRange(human.transform.eulerAngles.x, 85f, 90f);
        Assert.InRange(slider.transform.eulerAngles.x, 85f, 90f);
        Frames(240);
        Assert.True(human.transform.eulerAngles.x < 1f && slider.transform.eulerAngles.x < 1f);

        // Over enough frames to reach both ends, the slider's local x swings out to about 14
        // either side, the mover's local z between about -93.5 and 35, and the chain's world x
        // between about -2.5 and 3.
        Assert.InRange(Track(1500, () => slider.transform.localPosition.x, out float min), 13f, 15f);
        Assert.InRange(min, -15f, -13f);
        Assert.InRange(Track(1500, () => mover.transform.localPosition.z, out min), 32f, 38f);
        Assert.InRange(min, -94f, -93f);
        Assert.InRange(Track(600, () => chain.transform.position.x, out min), 2.5f, 3.6f);
        Assert.InRange(min, -3f, -2f);
    }

    [Fact]
    public void RingsOrbitTheirCentreBoardsSpinAndAClickRemovesATarget()
    {
        GameObject center = null, piece = null, board = null, target = null, gun = null, spark = null;
        GameObject[] circles = null;
        Scene(() =>
        {
            MainCamera(Vector3.zero);
            center = New("Center");
            piece = New("Piece", new Vector3(0, 5, 0));
            piece.AddComponent<CircularPath>();
            var template = New("RingPiece");
            template.AddComponent<CircularPath>();
            Engine.MakePrefab(template);
            board = New("Board", new Vector3(0, 0, 30));
            board.AddComponent<GenarateCircleShape>()._goTargetBoard = template;
            target = New("Target", new Vector3(0, 0, 10));
            target.tag = "Target";
            target.AddComponent<BoxCollider>();
            circles = new[] { New("C1"), New("C2"), New("C3") };
            var aim = New("Aimboard").AddComponent<AimboardRotation>();
            (aim._goCircle1, aim._goCircle2, aim._goCircle3) = (circles[0], circles[1], circles[2]);
            gun = New("Gun");
            gun.AddComponent<GunRotation>().Delay = 2;
            spark = New("Spark");
            spark.transform.parent = New("Barrel", Vector3.zero, 45).transform;
            spark.AddComponent<GunEffects>();
        });
        // Starting at (0, 5, 0) around a centre at the origin, the piece must end at (0, 0, 5):
        // the same radius 5, a quarter turn round.
        piece.GetComponent<CircularPath>().InitializeObject(center, 90);
        Frames(60);
        Assert.True(Vector3.Distance(new Vector3(0, 0, 5), piece.transform.position) < 0.01f);
        // The board gets 25 pieces whose distances from it, rounded to two places, are only 15, 10
        // and 5; Distinct keeps first-seen order, so the outer ring is laid first.
        Assert.Equal(25, board.transform.childCount);
        var radii = board.transform.Cast<Transform>().Select(t => (float)Math.Round(Vector3.Distance(t.position, board.transform.position), 2)).Distinct();
        Assert.Equal(new[] { 15f, 10f, 5f }, radii);
        // eulerAngles report angles from 0 to 360, so a tilt of -35 reads as 325.
        Assert.Equal(40f, circles[0].transform.eulerAngles.x, 0.1f);
        Assert.Equal(360f - 35f, circles[1].transform.eulerAngles.x, 0.1f);
        Assert.Equal(25f, circles[2].transform.eulerAngles.x, 0.1f);
        // After 60 frames with Delay 2, the gun reads yaw 120.
        Assert.Equal(120f, gun.transform.eulerAngles.y, 0.1f);
        // The spark's world rotation is zero although its parent is turned 45 degrees, so its
        // component cancels the parent's turn.
        Assert.Equal(Vector3.zero, spark.transform.eulerAngles);
        // The centre of the 1280 by 720 screen, seen from the camera at the origin, lies on the
        // line to the Target at z 10, so the tap destroys it; in Unity a destroyed object compares
        // equal to null.
        Tap(640, 360);
        Assert.True(target == null);
    }

    [Fact]
    public void WanderersKeepToTheirBoxAndFollowersJumpAsTheirCodeSays()
    {
        GameObject drifter = null, camera = null, jumper = null, follower = null;
        PlayerGun pointer = null;
        Scene(() =>
        {
            drifter = New("Drifter", new Vector3(3, 4, 5));
            drifter.AddComponent<floating>();
            camera = MainCamera(new Vector3(1, 2, 3));
            camera.AddComponent<CamaraScripts>();
            camera.AddComponent<random>();
            var child = New("Pointer");
            child.transform.parent = camera.transform;
            pointer = child.AddComponent<PlayerGun>();
            pointer.enabled = false;
            jumper = New("Jumper", Vector3.zero, 90);
            jumper.AddComponent<UpNdown>();
            follower = New("Follower");
            follower.AddComponent<test>();
        });
        Frames(1);
        // Turned to yaw 90, the jumper is at (5, 0, 0) after one frame and at (-5, 0, 0) after 60
        // more.
        Assert.Equal(new Vector3(5, 0, 0), jumper.transform.position);
        Frames(60);
        Assert.Equal(new Vector3(-5, 0, 0), jumper.transform.position);
        // The follower sits exactly on the camera's position.
        Assert.Equal(camera.transform.position, follower.transform.position);
        // For 1200 frames, checked after each, the drifter and the camera stay within 1 of their
        // start on x and y (the extra 0.0001 allows for float rounding) and never move on z; the
        // checks after the loop show both did move.
        for (int i = 0; i < 1200; i++)
        {
            Frames(1);
            foreach (var (go, start) in new[] { (drifter, new Vector3(3, 4, 5)), (camera, new Vector3(1, 2, 3)) })
            {
                Vector3 d = go.transform.position - start;
                Assert.True(Math.Abs(d.x) <= 1.0001f && Math.Abs(d.y) <= 1.0001f && d.z == 0, $"{go.name} at {go.transform.position}");
            }
        }
        Assert.NotEqual(new Vector3(3, 4, 5), drifter.transform.position);
        Assert.NotEqual(new Vector3(1, 2, 3), camera.transform.position);
        // Turning the camera to yaw 90 brings the follower to the same yaw within 120 frames.
        camera.transform.eulerAngles = new Vector3(0, 90, 0);
        Frames(120);
        Assert.Equal(90f, follower.transform.eulerAngles.y, 0.5f);
        // The pointer component is disabled, so its own Update does not run and only its flag is
        // set; one frame later the follower sits 10 along world z from the camera.
        pointer.mbOnTouchGun = true;
        Frames(1);
        Assert.True(Vector3.Distance(camera.transform.position + new Vector3(0, 0, 10), follower.transform.position) < 0.1f);
    }

    [Fact]
    public void ScreenAnimationsBeatSlidePulseCountAndFitTheScreen()
    {
        GameObject beat = null, menu = null, sign = null, arrows = null, right = null, text = null, bar = null, loading = null, fit = null;
        Scene(() =>
        {
            beat = New("Beat");
            beat.AddComponent<ButtonBeat>().mvInitialSize = new Vector3(1, 1, 1);
            menu = New("Menu");
            menu.transform.localScale = new Vector3(0.27f, 0.27f, 1);
            menu.AddComponent<MenuscreenAnim>()._fDelayStart = 1;
            sign = New("Sign");
            sign.AddComponent<SignAnim>();
            arrows = New("Arrows");
            var pointer = arrows.AddComponent<PointerAnimation>();
            foreach (var (name, turn) in new[] { ("Right", 0f), ("Left", 180f), ("Top", 90f), ("Bottom", 270f) })
            {
                var arrow = New(name);
                arrow.transform.eulerAngles = new Vector3(0, 0, turn);
                arrow.transform.Translate(Vector3.right);
                arrow.transform.parent = arrows.transform;
            }
            right = arrows.transform.FindChild("Right").gameObject;
            (pointer._goRight, pointer._goLeft, pointer._goTop, pointer._goBottom) = (right, arrows.transform.FindChild("Left").gameObject,
                arrows.transform.FindChild("Top").gameObject, arrows.transform.FindChild("Bottom").gameObject);
            text = New("Score");
            text.AddComponent<TextMesh>();
            var counter = New("Counter").AddComponent<MosueOver>();
            (counter._goScore, counter.fMaxScore) = (text, 10);
            bar = New("Bar");
            bar.AddComponent<MeshRenderer>();
            var progress = bar.AddComponent<ProgressBar>();
            (progress._goProgressBar, progress._fProgressValue) = (bar, 0.4f);
            loading = New("Loading");
            loading.AddComponent<MeshRenderer>();
            var load = loading.AddComponent<LoadingProgressBar>();
            (load._goProgressBar, load._fProgressValue) = (loading, 0.7f);
            fit = New("Fit", new Vector3(3, 1, 0));
            var adjust = fit.AddComponent<AdjustSizeandPosition>();
            // The chained assignment sets all three flags to true.
            adjust._bAdjustSizeAccordingToScreen = adjust._bAdjustSizeAccordingToScreenOnlyInX = adjust._bAdjustPositionAccordingToScreen = true;
        });
        Frames(60);
        // 60 frames in, the beating button has grown to 1.1; by frame 120 it is back to 1.
        Assert.Equal(1.1f, beat.transform.localScale.x, 0.01f);
        // Each progress bar takes its value as its x scale and as its texture's x scale; the
        // counter shows 10 at frame 60 and 20 by frame 150.
        Assert.Equal(("10", 0.4f, 0.7f), (text.GetComponent<TextMesh>().text, bar.transform.localScale.x, loading.transform.localScale.x));
        Assert.Equal(0.4f, bar.GetComponent<Renderer>().material.mainTextureScale.x);
        // Worked through: 1280/720 is 1.7778, and over 1.3334 that gives a factor of about 1.3333,
        // so the fitted object is expected at x scale 1.7778 (the factor squared), y scale 1.3333
        // and x position 4 from its start of 3.
        float factor = 1280f / 720 / 1.3334f;
        Assert.Equal((factor * factor, factor, 3 * factor), (fit.transform.localScale.x, fit.transform.localScale.y, fit.transform.position.x));
        Frames(60);
        Assert.Equal(1f, beat.transform.localScale.x, 0.01f);
        Frames(30);
        Assert.Equal("20", text.GetComponent<TextMesh>().text);
        // The menu, starting at scale 0.27 with a start delay of 1, pulses between about 0.27 and
        // 0.29.
        Assert.InRange(Track(240, () => menu.transform.localScale.x, out float min), 0.275f, 0.29f);
        Assert.InRange(min, 0.27f, 0.28f);
        // Each arrow is built one unit out from the centre along its own turned x axis; the right
        // arrow's distance then pulses between about 0.79 and 1.51.
        Assert.InRange(Track(600, () => Vector3.Distance(arrows.transform.position, right.transform.position), out min), 1.5f, 1.52f);
        Assert.InRange(min, 0.78f, 0.8f);
        // The sign slides down to between -2 and -1.8; only after it passes -1.8 is its highest
        // position recorded, which must come back up to between -1.3 and -1.
        float low = float.MaxValue, high = float.MinValue;
        for (int i = 0; i < 600; i++)
        {
            Frames(1);
            low = Math.Min(low, sign.transform.localPosition.y);
            if (low < -1.8f) high = Math.Max(high, sign.transform.localPosition.y);
        }
        Assert.InRange(low, -2f, -1.8f);
        Assert.InRange(high, -1.3f, -1f);
    }

    [Fact]
    public void EffectsFlyFadeAndGoAndPressesPlayTheGunAndSpawnBullets()
    {
        GameObject text = null, blink = null, mesh = null, gun = null, bottle = null;
        Scene(() =>
        {
            text = New("PlusText", new Vector3(1, 1, 1));
            text.AddComponent<MeshRenderer>();
            text.AddComponent<MoveText>();
            blink = New("BlinkRed");
            blink.AddComponent<SpriteRenderer>();
            blink.AddComponent<BlinkRed>();
            mesh = New("Bottle", new Vector3(0, 0, 5));
            // 300 vertices and 300 indices make 100 triangles, yet exactly 20 Triangle pieces are
            // expected, and the mesh's own renderer is hidden as soon as Splash is called.
            var m = new Mesh { vertices = new Vector3[300], normals = new Vector3[300], uv = new Vector2[300] };
            m.triangles = Enumerable.Range(0, 300).ToArray();
            mesh.AddComponent<MeshFilter>().mesh = m;
            mesh.AddComponent<MeshRenderer>();
            mesh.AddComponent<MeshExplosion>();
            gun = New("Gun(Clone)", new Vector3(1, 2, 3));
            gun.AddComponent<UnityEngine.Animation>();
            gun.AddComponent<Animation>();
            bottle = New("Bullet");
            bottle.AddComponent<Rigidbody>();
            bottle.AddComponent<bullet>();
            Engine.MakePrefab(bottle);
            New("Shooter").AddComponent<Shooting>()._goBullet = bottle;
        });
        blink.GetComponent<BlinkRed>().SetBlink();
        mesh.GetComponent<MeshExplosion>().Splash();
        Assert.False(mesh.GetComponent<MeshRenderer>().enabled);
        Assert.Equal(20, Engine.SceneObjects.Count(g => g.name.StartsWith("Triangle")));
        // After 12 frames the blink is at half alpha and every piece has risen above 0.5.
        Frames(12);
        Assert.Equal(0.5f, blink.GetComponent<Renderer>().material.color.a, 0.01f);
        Assert.All(Engine.SceneObjects.Where(g => g.name.StartsWith("Triangle")), p => Assert.True(p.transform.position.y > 0.5f));
        Frames(20);
        // By frame 32 the plus text has moved from (1, 1, 1) to (-2.5, 5, 1) and faded to zero
        // alpha; within the next 90 frames the mesh object, the text and all pieces are gone.
        Assert.True(Vector3.Distance(new Vector3(-2.5f, 5, 1), text.transform.position) < 0.01f);
        Assert.Equal(0f, text.GetComponent<Renderer>().material.color.a);
        Assert.True(mesh != null);
        Frames(90);
        Assert.True(mesh == null);
        Assert.Equal(0f, blink.GetComponent<Renderer>().material.color.a);
        Assert.True(text == null);
        Assert.DoesNotContain(Engine.SceneObjects, g => g.name.StartsWith("Triangle"));

        // The Level preference is set before each Boom is built: on level 1 it gets no z velocity,
        // on level 2 no x velocity, and both get texture offset 0.5 and z scale 0.1.
        foreach (var level in new[] { 1, 2 })
        {
            PlayerPrefs.SetInt("Level", level);
            GameObject boom = null;
            Engine.Build(() => { boom = New("Boom"); boom.AddComponent<MeshRenderer>(); boom.AddComponent<Rigidbody>(); boom.AddComponent<Explosion>(); });
            Frames(1);
            Vector3 v = boom.GetComponent<Rigidbody>().velocity;
            Assert.Equal(0f, level == 1 ? v.z : v.x);
            Assert.Equal((0.5f, 0.1f), (boom.GetComponent<Renderer>().material.mainTextureOffset.x, boom.transform.localScale.z));
        }

        // Taps at (300, 200) and (1000, 500) play nothing and only the one at (1000, 200) plays
        // GunAnim; after the three taps there are three bullet clones, the first at the gun's
        // position raised by 0.5.
        Tap(300, 200);
        Tap(1000, 500);
        Assert.Empty(gun.GetComponent<UnityEngine.Animation>().played);
        Tap(1000, 200);
        Assert.Equal(new[] { "GunAnim" }, gun.GetComponent<UnityEngine.Animation>().played);
        var bullets = Engine.SceneObjects.Where(g => g.name == "Bullet(Clone)").ToArray();
        Assert.Equal(3, bullets.Length);
        Assert.Equal(new Vector3(1, 2.5f, 3), bullets[0].transform.position);
    }

    [Fact]
    public void CarouselLaysItemsOnTheRingTurnsWithADragAndSnapsToTheNearest()
    {
        SwipeGunSelection swipe = null;
        Scene(() =>
        {
            swipe = New("Carousel").AddComponent<SwipeGunSelection>();
            for (int i = 0; i < 4; i++)
            {
                var item = New("Item" + i);
                Engine.MakePrefab(item);
                swipe._goSelectionItemList.Add(item);
            }
            (swipe._fRadius, swipe._vSize) = (5, Vector3.one);
        });
        Frames(1);
        // Four items are laid on the carousel at radius 5 from the origin.
        Assert.Equal(4, swipe.transform.childCount);
        Assert.All(swipe.transform.Cast<Transform>(), t => Assert.Equal(5f, Vector3.Distance(t.position, Vector3.zero), 0.001f));
        // Each drag moves the touch in 10-pixel steps and lets go; 40 frames later the ring has
        // snapped to a multiple of 90 degrees and CurrentScenarioNo holds the chosen item: 140
        // right gives 180 and item 2, then 55 left gives 90 and item 1, then 255 right gives 0 and
        // item 0.
        foreach (var (drag, angle, item) in new[] { (140, 180f, 2), (-55, 90f, 1), (255, 0f, 0) })
        {
            Touch(800, 300, TouchPhase.Began);
            for (int x = 10; x <= Math.Abs(drag); x += 10) Touch(800 + Math.Sign(drag) * x, 300, TouchPhase.Moved);
            Touch(800 + drag, 300, TouchPhase.Ended);
            Frames(40);
            Assert.Equal(angle, swipe.transform.eulerAngles.y, 0.01f);
            Assert.Equal(item, PlayerPrefs.GetInt("CurrentScenarioNo"));
        }
    }
}
