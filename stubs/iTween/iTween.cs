// Stand-in for the iTween tween plug-in, written from its callers in the game: Hash, MoveTo, MoveBy (in the
// object's own axes), RotateTo (euler angles, the short way round), FadeTo (the alpha of the materials of the
// object and its children), with x/y/z/alpha/time/delay. Each tween is a component on its object, moves evenly
// and reaches its target when its time is up; a tween of the same kind that starts replaces a running one.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    string kind;
    Hashtable args;
    float delay, duration, elapsed;
    bool running;
    Vector3 from, to;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, "move", args);
    public static void MoveBy(GameObject target, Hashtable args) => Launch(target, "moveby", args);
    public static void RotateTo(GameObject target, Hashtable args) => Launch(target, "rotate", args);
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, "fade", args);

    static void Launch(GameObject target, string kind, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        tween.duration = Get(args, "time", 1f);
        tween.delay = Get(args, "delay", 0f);
    }

    static float Get(Hashtable args, string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        if (!running)
        {
            delay -= Time.deltaTime;
            if (delay > 0) return;
            Begin();
        }
        elapsed += Time.deltaTime;
        float part = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
        Apply(part);
        if (part >= 1) Destroy(this);
    }

    void Begin()
    {
        running = true;
        foreach (var other in gameObject.components.OfType<iTween>())
            if (other != this && other.running && other.kind == kind) Destroy(other);
        Transform t = transform;
        switch (kind)
        {
            case "move":
                from = t.position;
                to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
                break;
            case "moveby":
                from = t.position;
                to = from + t.rotation * new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
                break;
            case "rotate":
                from = t.eulerAngles;
                to = new Vector3(Get(args, "x", from.x), Get(args, "y", from.y), Get(args, "z", from.z));
                break;
            case "fade":
                var first = Renderers().FirstOrDefault();
                from.x = first == null ? 1 : first.material.color.a;
                to.x = Get(args, "alpha", 0);
                break;
        }
    }

    void Apply(float part)
    {
        switch (kind)
        {
            case "move":
            case "moveby":
                transform.position = Vector3.Lerp(from, to, part);
                break;
            case "rotate":
                transform.eulerAngles = new Vector3(Turn(from.x, to.x, part), Turn(from.y, to.y, part), Turn(from.z, to.z, part));
                break;
            case "fade":
                foreach (var r in Renderers())
                {
                    Color c = r.material.color;
                    c.a = Mathf.Lerp(from.x, to.x, part);
                    r.material.color = c;
                }
                break;
        }
    }

    /// <summary>From one angle to another the short way round.</summary>
    static float Turn(float a, float b, float part)
    {
        float diff = ((b - a) % 360 + 540) % 360 - 180;
        return a + diff * part;
    }

    Renderer[] Renderers() => gameObject.Hierarchy().SelectMany(g => g.components.OfType<Renderer>()).ToArray();
}
