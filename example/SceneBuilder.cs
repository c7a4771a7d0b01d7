// The engine's part of the game: registers the Loading and GamePlay scenes and builds, in code, the objects, the
// prefabs the scripts instantiate and the field values they look up. Art is blank: empty renderers, named clips.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene contents are built in code. Objects made directly in a build method are live scene
/// objects. Those made through Prefab are templates that the game's scripts instantiate, so the
/// screens and gameplay pieces appear in the scene only as clones, once a script creates them.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// Passed to Engine.Reset as the screen size. The cameras' screen-point conversions divide by
    /// it, which gives an aspect of 1280/720 ≈ 1.78.
    /// </summary>
    public const int Width = 1280, Height = 720;

    /// <summary>A fresh engine with both scenes registered, then the Loading scene, as the game starts.</summary>
    public static void Start(string prefsFile, string dataPath)
    {
        // Reset clears the scene table, so both scenes must be registered after it. LoadScene
        // looks the name up in that table and fails for a name that was never registered.
        Engine.Reset(Width, Height, prefsFile, dataPath);
        Engine.RegisterScene("Loading", BuildLoading);
        Engine.RegisterScene("GamePlay", BuildGamePlay);
        // Only Loading is built now; GamePlay stays registered so that a later load by name can
        // find it.
        Engine.LoadScene("Loading");
    }

    /// <summary>
    /// Runs inside Engine.Build, which holds off Awake until the method returns, so every field set
    /// here is already in place when the scripts wake.
    /// </summary>
    static void BuildLoading()
    {
        Camera("Main Camera");
        var screen = new GameObject("LoadingScreen");
        var bar = new GameObject("ProgressBar");
        // Parenting puts the bar in the screen's hierarchy. Build wakes each root together with
        // its children, so the bar's script wakes along with the screen.
        bar.transform.parent = screen.transform;
        bar.AddComponent<MeshRenderer>();
        bar.AddComponent<LoadingProgressBar>()._goProgressBar = bar;
        screen.AddComponent<LoadingScreen>()._goLoadingProgress = bar;
        // The object's name matters: the Android side finds the receiver of its answers by the
        // name UnityInteractor.
        new GameObject("UnityInteractor").AddComponent<UnityInteractor>()._fTimeGapForEachAd = 30f;
    }

    static void BuildGamePlay()
    {
        var camera = Camera("Main Camera");
        var light = new GameObject("Directional Light");
        var scripts = camera.AddComponent<CamaraScripts>();
        scripts.Gamelight = light.transform;
        camera.AddComponent<random>();

        // A second camera for the screens. It is not tagged MainCamera, so Camera.main still
        // returns the first camera. It sits at z -1000, and the screens sit at z -990, 10 units
        // away along z.
        var hud = new GameObject("HUDcamara");
        hud.transform.position = new Vector3(0, 0, -1000);
        var hudCamera = hud.AddComponent<Camera>();
        // With the default orthographic size of 5, it sees y from -5 to 5 and x from about -8.9 to
        // 8.9 around its position (5 × 1280/720 ≈ 8.9).
        hudCamera.orthographic = true;

        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        // Both handlers are prefabs: the manager only holds the templates, and nothing of them is
        // in the scene until a script instantiates them.
        manager._goSoundHandler = SoundHandler();
        manager._goGameplahandler = GameplayHandler();

        var ui = new GameObject("UIHandler").AddComponent<UIHandler>();
        // Eight screen prefabs, in this order. Program treats the last root object with a Canvas
        // in the engine's list as the screen shown, so which clone counts as current depends on
        // that list.
        ui._lsUIList.AddRange(new[] { MenuScreen(), GunSelectionScreen(), SettingScreen(), ShopScreen(), HudScreen(),
                                      PauseScreen(), ExtraTimeScreen(), GameOverScreen() });
    }

    static GameObject Camera(string name)
    {
        // The MainCamera tag is what Camera.main searches for, and Program's Show leaves
        // MainCamera objects out of its in-view list. The AudioSource gives the game's sounds a
        // source to play on.
        var go = new GameObject(name) { tag = "MainCamera" };
        go.AddComponent<Camera>();
        go.AddComponent<AudioSource>();
        return go;
    }

    // ---- helpers ----

    static GameObject Prefab(string name, string tag = "Untagged")
    {
        // MakePrefab keeps the object out of finding, waking and updating. Clones made from it get
        // "(Clone)" added to their name, which Program's Show strips.
        var go = new GameObject(name) { tag = tag };
        Engine.MakePrefab(go);
        return go;
    }

    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0, float z = 0)
    {
        var go = new GameObject(name);
        go.transform.parent = parent.transform;
        // Set after the parent, so the coordinates are relative to the parent.
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    static GameObject Text(GameObject parent, string name, float x = 0, float y = 0, string text = "")
    {
        var go = Child(parent, name, x, y);
        go.AddComponent<Text>().text = text;
        return go;
    }

    static GameObject Sprite(GameObject parent, string name, float x = 0, float y = 0)
    {
        var go = Child(parent, name, x, y);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    /// <summary>
    /// Adds the collider to go itself and returns go, not the collider, so calls can be nested or
    /// repeated on one object. Box colliders are the only kind Physics.Raycast tests, so an object
    /// without one is never hit by a ray.
    /// </summary>
    static GameObject Box(GameObject go, Vector3 center, Vector3 size)
    {
        var box = go.AddComponent<BoxCollider>();
        box.center = center;
        box.size = size;
        return go;
    }

    /// <summary>A screen: a canvas in the HUD camera's view, its script, and a child for each of its buttons in a row.</summary>
    static GameObject Screen<T>(string name, out T script, params string[] buttons) where T : MonoBehaviour
    {
        // A screen and its buttons are one prefab, so cloning the screen clones its buttons and
        // sub-parts with it.
        var go = Prefab(name);
        // z -990 places the screen 10 units from the HUD camera at -1000.
        go.transform.position = new Vector3(0, 0, -990);
        go.AddComponent<Canvas>();
        script = go.AddComponent<T>();
        // Button i sits at local x = -6 + 1.5i, y = -2; for example, eight buttons run from x -6
        // to 4.5, inside the HUD camera's ±8.9. The children carry no components, because
        // Program.Click finds a button only by its name and passes it to OnBtnClick.
        for (int i = 0; i < buttons.Length; i++) Child(go, buttons[i], -6 + 1.5f * i, -2);
        return go;
    }

    /// <summary>
    /// The name must be one that was passed to Screen for this screen.
    /// </summary>
    static GameObject Button(GameObject screen, string name) => screen.transform.FindChild(name).gameObject;

    // ---- screens ----

    static GameObject MenuScreen()
    {
        var go = Screen("MenuScreen", out MenuScreen s, "Level1", "Level2", "Level3", "Level4", "Settings", "Money", "MoreGames", "LeaderBoard");
        s._goGlowEffect = Sprite(go, "Glow");
        s._golevel1 = Button(go, "Level1");
        s._golevel2 = Button(go, "Level2");
        s._golevel3 = Button(go, "Level3");
        s._golevel4 = Button(go, "Level4");
        // Coins at (5, 4) sits top right, just inside the HUD camera's top edge at y 5. The other
        // screens repeat it at the same spot.
        s._goText = Text(go, "Coins", 5, 4);
        return go;
    }

    static GameObject GunSelectionScreen()
    {
        var go = Screen("GunSelectionScreen", out GunSelectionScreen s, "GUN1", "GUN2", "GUN3", "Back", "Money", "Settings", "Play");
        s._goGunname = Text(go, "GunName", 0, 3);
        s._goGunSpec = Text(go, "GunSpec", 0, 2.5f);
        s._goAccuracy = Bar(go, "Accuracy", 1.5f);
        s._goPower = Bar(go, "Power", 1f);
        s._goStability = Bar(go, "Stability", 0.5f);
        s._goGlowEffect = Sprite(go, "Glow");
        s._goGun1 = Button(go, "GUN1");
        s._goGun2 = Button(go, "GUN2");
        s._goGun3 = Button(go, "GUN3");
        s._goCoin = Text(go, "Coins", 5, 4);
        // Lock and Price are children of the GUN2 and GUN3 buttons, so they are placed relative to
        // those buttons, and Show lists them as GUN2/Lock, GUN2/Price and so on.
        s._goLocked1 = Sprite(s._goGun2, "Lock");
        s._goLocked2 = Sprite(s._goGun3, "Lock");
        s._go5000 = Text(s._goGun2, "Price", 0, -0.5f, "5000");
        s._go10000 = Text(s._goGun3, "Price", 0, -0.5f, "10000");
        return go;
    }

    static GameObject Bar(GameObject screen, string name, float y)
    {
        var go = Child(screen, name, 3, y);
        go.AddComponent<MeshRenderer>();
        // The bar's script points at its own object, as with the loading bar.
        go.AddComponent<ProgressBar>()._goProgressBar = go;
        return go;
    }

    static GameObject SettingScreen()
    {
        var go = Screen("SettingScreen", out SettingsScreen s, "SoundBtn", "SfxBtn", "Control", "Back");
        s._goMusicTrigger = Sprite(go, "MusicKnob", 0.23f, 1.94f);
        s._goSfxTrigger = Sprite(go, "SfxKnob", 0.23f, 1f);
        s._goControl = Button(go, "Control");
        // Control is a button child that also carries a Text, so Show prints its label.
        s._goControl.AddComponent<Text>();
        return go;
    }

    static GameObject ShopScreen()
    {
        var go = Screen("ShopScreen", out BuyScreen s, "1_Doller", "2_Doller", "3_Doller", "4_Doller", "5_Doller", "FreeCash", "Back");
        s._goCointext = Text(go, "Coins", 5, 4);
        s._goRemoveAds = Text(go, "RemoveAds", 0, 3, "NO ADS WITH ANY PACK");
        return go;
    }

    static GameObject HudScreen()
    {
        var go = Screen("HudScreen", out HudScreen s, "Pause");
        s._goScore = Text(go, "Score", -6, 4);
        s._goTimer = Text(go, "Timer", 0, 4);
        s._goBulletNo = Text(go, "Rounds", 6, -4);
        s._Reload = Sprite(go, "ReloadSign", 6, -3);
        // The trigger is a separate prefab, not a child of the screen. Cloning the screen
        // therefore leaves _goTrigger pointing at this template, because only references inside
        // the copied hierarchy are remapped to their copies.
        var trigger = Prefab("Trigger");
        trigger.transform.position = new Vector3(4, 2.86f, -990);
        s._goTrigger = trigger;
        // A 1 × 1 × 1 box on ReloadButton, tagged Reload, is the only part of the trigger that a
        // ray can hit.
        var button = Box(Child(trigger, "ReloadButton"), Vector3.zero, new Vector3(1, 1, 1));
        button.tag = "Reload";
        trigger.AddComponent<ReloadingEffect>()._goReloadButton = button;
        return go;
    }

    /// <summary>
    /// The pause screen needs no fields set, so its script is discarded.
    /// </summary>
    static GameObject PauseScreen() => Screen("PauseScreen", out PauseScreen _, "Resume", "Menu", "ReStart", "Settings");

    static GameObject ExtraTimeScreen()
    {
        var go = Screen("ExtraTimeScreen", out ExtraTimeScreen s, "Yes", "No", "Money");
        s._GoText = Text(go, "Question", 0, 2);
        s._goMoney = Text(go, "Coins", 5, 4);
        return go;
    }

    static GameObject GameOverScreen()
    {
        var go = Screen("GameOverScreen", out GameOverScreen s, "Menu", "ReStart", "Settings", "Money");
        s._goScore = Text(go, "Score", 0, 3);
        s._goAccuracy = Text(go, "Accuracy", 0, 2);
        s._goHighScore = Text(go, "HighScore", 0, 1);
        s._goCoin = Text(go, "CoinsEarned", 0, 0);
        s._goMoney = Text(go, "Coins", 5, 4);
        return go;
    }

    // ---- sound and play ----

    static GameObject SoundHandler()
    {
        var go = Prefab("SoundHandler");
        var s = go.AddComponent<Soundhandler>();
        // Each clip carries only a name. AudioSource.PlayOneShot records the clips it is given, so
        // the names of the sounds played are what can be checked.
        s._AudFireSound = new AudioClip("Fire");
        s._AudBottlebrkSound = new AudioClip("BottleBreak");
        s._AudMenubgSoung = new AudioClip("MenuMusic");
        s._AudGamePlaySound = new AudioClip("GamePlayMusic");
        s._AudGunReload = new AudioClip("Reload");
        s._AudAlarm = new AudioClip("Alarm");
        s._AudButton = new AudioClip("Button");
        s._AudEmptyBullet = new AudioClip("Empty");
        return go;
    }

    static GameObject GameplayHandler()
    {
        var go = Prefab("GameplayHandler");
        var h = go.AddComponent<GameplayHandler>();
        // Every field set on the handler holds a prefab, and the handler's script instantiates
        // from them.
        h._goPlayer = Pointer();
        h._goFlpoint = Prefab("FloatingPOint");
        h._goFlpoint.AddComponent<floating>();
        // When the handler is cloned, this array is copied as a new array, but its elements still
        // point at the gun prefabs, which lie outside the handler's hierarchy.
        h._Weapons = new[] { Gun("REVOLVER"), Gun("M-80"), Gun("UMP-45") };
        h._goWareHouse = WareHouse();
        var manager = Prefab("LevelManager");
        manager.AddComponent<LevelManager>()._goLevelRandom1 = Level();
        // The XML is read from the executable's folder, not the data path, while GamePlay is being
        // built; a missing file throws out of that build.
        manager.AddComponent<XMLEditor>().textXML = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "LevelData.xml")));
        h._goLevelManager = manager;
        return go;
    }

    static GameObject Pointer()
    {
        var go = Prefab("Pointer");
        var gun = go.AddComponent<PlayerGun>();
        gun._goBullet = Prefab("Bullet");
        gun._goBullet.AddComponent<Rigidbody>();
        gun._goBullet.AddComponent<bullet>();
        gun._goBullethole = Prefab("BulletHole");
        gun._goBullethole.AddComponent<SpriteRenderer>();
        gun._goBlinkRed = Prefab("BlinkRed");
        // z -995 lies between the HUD camera (-1000) and the screens (-990).
        gun._goBlinkRed.transform.position = new Vector3(0, 0, -995);
        gun._goBlinkRed.AddComponent<SpriteRenderer>();
        gun._goBlinkRed.AddComponent<BlinkRed>();
        gun._goGunSPark = Prefab("GunSpark");
        gun._goGunSPark.AddComponent<GunEffects>();
        gun._goExplosion = Explosion("BottleExplosion");
        gun._goExplosion2 = Explosion("RingExplosion");
        gun._goMoveTxt = Prefab("PlusText");
        gun._goMoveTxt.AddComponent<TextMesh>();
        gun._goMoveTxt.AddComponent<MeshRenderer>();
        gun._goMoveTxt.AddComponent<MoveText>();
        var cross = go.AddComponent<TargetScaling>();
        // Four pieces, each 0.1 from the centre, turned about z by side: right 0°, left 180°, top
        // 90°, bottom 270°.
        cross._goRight = Piece(go, "Right", 0.1f, 0, 0);
        cross._goLeft = Piece(go, "Left", -0.1f, 0, 180);
        cross._goTop = Piece(go, "Top", 0, 0.1f, 90);
        cross._goBottom = Piece(go, "Bottom", 0, -0.1f, 270);
        return go;
    }

    static GameObject Piece(GameObject pointer, string name, float x, float y, float turn)
    {
        var go = Sprite(pointer, name, x, y);
        go.transform.localRotation = Quaternion.Euler(0, 0, turn);
        return go;
    }

    static GameObject Explosion(string name)
    {
        var go = Prefab(name);
        go.AddComponent<MeshRenderer>();
        // The Rigidbody lets AddExplosionForce and the engine's per-frame velocity step move the
        // explosion.
        go.AddComponent<Rigidbody>();
        go.AddComponent<Explosion>();
        return go;
    }

    static GameObject Gun(string name)
    {
        var go = Prefab(name);
        go.AddComponent<UnityEngine.Animation>();
        // Gunpoint sits 1 unit along the gun's local z.
        Child(go, "Gunpoint", 0, 0, 1);
        return go;
    }

    /// <summary>Floor, roof and walls around every level, so that every shot meets something.</summary>
    static GameObject WareHouse()
    {
        // All six boxes go on one object. Floor and roof are 1 thick and 222 × 342, centred on x
        // 50, z 50. The inner faces bound x -60 to 160, y 0 to 120 and z -120 to 220. For example,
        // the floor's centre at y -0.5 and its height of 1 put its top face at y 0.
        var go = Prefab("WareHouse");
        Box(go, new Vector3(50, -0.5f, 50), new Vector3(222, 1, 342));
        Box(go, new Vector3(50, 120.5f, 50), new Vector3(222, 1, 342));
        Box(go, new Vector3(-60.5f, 60, 50), new Vector3(1, 122, 342));
        Box(go, new Vector3(160.5f, 60, 50), new Vector3(1, 122, 342));
        Box(go, new Vector3(50, 60, -120.5f), new Vector3(222, 122, 1));
        Box(go, new Vector3(50, 60, 220.5f), new Vector3(222, 122, 1));
        return go;
    }

    static GameObject Level()
    {
        var go = Prefab("Level");
        var level = go.AddComponent<Level1Random>();
        // The Bottle tag comes from Prefab's second argument. Its 1.5 × 2.5 × 1.5 box is centred
        // on the bottle's origin.
        level._goTargetBoard = Box(Prefab("Bottle", "Bottle"), Vector3.zero, new Vector3(1.5f, 2.5f, 1.5f));
        level._goTargetBoard.AddComponent<MeshRenderer>();

        level._goHumanBody = Prefab("HumanTarget");
        level._goHumanBody.AddComponent<TargetRotaion>();
        // The tag goes on the child Body, which holds the box. A box centred at y 3 and 6 high
        // spans y 0 to 6 above the target's origin.
        Box(Child(level._goHumanBody, "Body"), new Vector3(0, 3, 0), new Vector3(2.5f, 6, 0.5f)).tag = "HumanBody";

        level._goMoveTaget = Prefab("SlidingTarget");
        level._goMoveTaget.AddComponent<LeftRight>();
        // Here the body spans y 0 to 11 and carries the tag Hbody.
        Box(Child(level._goMoveTaget, "Body"), new Vector3(0, 5.5f, 0), new Vector3(3, 11, 0.5f)).tag = "Hbody";

        level._goCircle = Prefab("RingBoard", "CircleTargetBoard");
        var piece = Box(Prefab("RingPiece", "CircleMove"), Vector3.zero, new Vector3(2, 2, 0.5f));
        piece.AddComponent<MeshRenderer>();
        piece.AddComponent<CircularPath>();
        // The ring board holds the piece prefab as its template; the board itself has no collider.
        level._goCircle.AddComponent<GenarateCircleShape>()._goTargetBoard = piece;

        // The stand has a renderer but no collider, so rays pass through it.
        level._goStand = Prefab("Stand");
        level._goStand.AddComponent<MeshRenderer>();
        return go;
    }
}
