using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using AndroidSide;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Plays the game through the example's scene builder and loop, as a player would.</summary>
static class Player
{
    public static string Prefs;

    /// <summary>Starts the game with a new PlayerPrefs file holding the given values; it shows the loading screen.</summary>
    public static void Launch(params (string key, int value)[] prefs)
    {
        Prefs = Path.GetTempFileName();
        File.WriteAllLines(Prefs, prefs.Select(p => $"{p.key}\tint\t{p.value}"));
        Relaunch();
    }

    /// <summary>Starts again with the same PlayerPrefs file; the engine's random numbers are seeded, so a run repeats.</summary>
    public static void Relaunch()
    {
        UnityEngine.Random.InitState(7);
        Interactor.AnswerPaid(false);
        Interactor.Requests.Clear();
        SceneBuilder.Start(Prefs, Path.GetTempPath());
    }

    /// <summary>Starts and runs until the menu shows.</summary>
    public static void ToMenu(params (string key, int value)[] prefs)
    {
        Launch(prefs);
        Frames(80);
        Assert.Equal("MenuScreen", Shown);
    }

    /// <summary>From the menu: a level, Play, and half a second of play.</summary>
    public static PlayerGun Play(int level)
    {
        Click("Level" + level);
        Click("Play");
        Frames(40);
        Assert.Equal("HudScreen", Shown);
        return Gun;
    }

    public static void Frames(int n) => Program.Frames(n);
    public static void Click(string button) => Program.Click(button);
    /// <summary>Escape, and the frame after it, when a screen it opened has started.</summary>
    public static void Escape()
    {
        Engine.PressKey(KeyCode.Escape);
        Frames(2);
    }
    public static void Touch(float x, float y, TouchPhase phase)
    {
        Engine.Touch(x, y, phase);
        Frames(1);
    }
    public static void Tap(float x, float y)
    {
        Touch(x, y, TouchPhase.Began);
        Touch(x, y, TouchPhase.Ended);
    }

    /// <summary>Turns the main camera so that the next frame's shot meets the point, and runs a frame so that the
    /// pointer follows. The view wanders a step a frame along its own axes, so the shot leaves two steps on.</summary>
    public static void AimAt(Vector3 point)
    {
        Transform cam = Camera.main.transform;
        Vector3 before = cam.position;
        Frames(1);
        Vector3 step = Quaternion.Inverse(cam.rotation) * (cam.position - before);
        Quaternion aim = cam.rotation;
        for (int i = 0; i < 3; i++)
        {
            Vector3 d = aim * step;
            Vector3 f = (point - cam.position - d * 2).normalized;
            aim = Quaternion.Euler(-(float)System.Math.Asin(f.y) * Mathf.Rad2Deg, (float)System.Math.Atan2(f.x, f.z) * Mathf.Rad2Deg, 0);
        }
        cam.rotation = aim;
        Frames(1);
    }

    /// <summary>Waits for the last shot's recoil, aims at the target (moved by the offset) and taps in the lower-right quarter.</summary>
    public static void FireAt(GameObject target, Vector3 offset = default)
    {
        Frames(15);
        AimAt(target.transform.position + offset);
        Tap(1000, 200);
    }

    /// <summary>Runs the steps in a locale that writes decimals with a comma, as many phones do.</summary>
    public static void InCommaLocale(Action steps)
    {
        var before = CultureInfo.CurrentCulture;
        var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        comma.NumberFormat.NumberGroupSeparator = ".";
        CultureInfo.CurrentCulture = comma;
        try { steps(); } finally { CultureInfo.CurrentCulture = before; }
    }

    public static string Shown => Program.CurrentScreen()?.name.Replace("(Clone)", "");
    public static PlayerGun Gun => Camera.main.GetComponentInChildren<PlayerGun>();
    public static int Pref(string key) => PlayerPrefs.GetInt(key);
    public static List<int> Sent => Interactor.Requests.Select(r => r.type).ToList();

    /// <summary>A part of the screen shown now, by name.</summary>
    public static GameObject Part(string name) => Find(Program.CurrentScreen().transform, name);
    public static string Text(string name) => Part(name).GetComponent<Text>().text;
    static GameObject Find(Transform t, string name)
    {
        foreach (Transform c in t)
        {
            if (c.name == name) return c.gameObject;
            var found = Find(c, name);
            if (found != null) return found;
        }
        return null;
    }
}
