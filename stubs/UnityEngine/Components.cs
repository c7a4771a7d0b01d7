// Stand-in for the game engine's built-in components (UnityEngine): cameras, box colliders and raycasts,
// rigidbodies, renderers and materials, meshes, text, audio, the legacy Animation, GUI.Button and the yield
// instructions. Nothing is drawn or played: each keeps its state, which the host can read.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;

        /// <summary>The enabled camera of the first active object tagged MainCamera.</summary>
        public static Camera main => Engine.objects.Where(g => g.inScene && g.activeInHierarchy && g.tag == "MainCamera")
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        float aspect => (float)Screen.width / Screen.height;
        float tan => Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);

        /// <summary>The point in the camera's own axes at depth 1 (perspective) or on its plane (orthographic).</summary>
        Vector3 Local(Vector3 screen)
        {
            float nx = screen.x / Screen.width * 2 - 1, ny = screen.y / Screen.height * 2 - 1;
            return orthographic ? new Vector3(nx * orthographicSize * aspect, ny * orthographicSize, 0)
                                : new Vector3(nx * tan * aspect, ny * tan, 1);
        }

        public Ray ScreenPointToRay(Vector3 screen)
        {
            Vector3 l = Local(screen);
            return orthographic ? new Ray(transform.position + transform.rotation * l, transform.forward)
                                : new Ray(transform.position, transform.rotation * l);
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 l = Local(screen);
            l = orthographic ? new Vector3(l.x, l.y, screen.z) : l * screen.z;
            return transform.position + transform.rotation * l;
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float hx = orthographic ? orthographicSize * aspect : l.z * tan * aspect;
            float hy = orthographic ? orthographicSize : l.z * tan;
            return new Vector3((l.x / hx + 1) / 2 * Screen.width, (l.y / hy + 1) / 2 * Screen.height, l.z);
        }
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>Where the ray enters the box (turned and scaled with its object), if nearer than best.</summary>
        internal bool Hit(Ray ray, ref float best, ref RaycastHit hit)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - center - o;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 normal = Vector3.zero;
            for (int axis = 0; axis < 3; axis++)
            {
                float oa = axis == 0 ? o.x : axis == 1 ? o.y : o.z;
                float da = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                float h = (axis == 0 ? size.x : axis == 1 ? size.y : size.z) / 2;
                if (Math.Abs(da) < 1e-9f)
                {
                    if (oa < -h || oa > h) return false;
                    continue;
                }
                float t1 = (-h - oa) / da, t2 = (h - oa) / da;
                if (t1 > t2) (t1, t2) = (t2, t1);
                if (t1 > near)
                {
                    near = t1;
                    normal = new Vector3(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0) * (da > 0 ? -1 : 1);
                }
                far = Math.Min(far, t2);
            }
            if (near > far || near < 0 || near >= best) return false;
            best = near;
            hit = new RaycastHit { point = ray.GetPoint(near), normal = (transform.rotation * normal).normalized, distance = near, collider = this };
            return true;
        }
    }

    public static class Physics
    {
        /// <summary>The nearest enabled box collider of an active scene object that the ray enters within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            // Only box colliders are tested, whereas Unity's Raycast also hits sphere, capsule,
            // mesh and other colliders.
            foreach (var go in Engine.objects.Where(g => g.inScene && g.activeInHierarchy))
                foreach (var box in go.components.OfType<BoxCollider>())
                    if (box.enabled && box.Hit(ray, ref best, ref hit)) found = true;
            return found;
        }
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionZ = 8 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public RigidbodyConstraints constraints;

        /// <summary>Pushes the body away from the point, less the farther it is, nothing past the radius.</summary>
        public void AddExplosionForce(float force, Vector3 position, float radius)
        {
            Vector3 away = transform.position - position;
            float distance = away.magnitude;
            if (distance > radius) return;
            // Adds straight to velocity with a linear fall-off and ignores mass; Unity applies it
            // as a force acting on the body's mass.
            velocity += (distance < 1e-4f ? Vector3.up : away / distance) * (force * (1 - distance / radius));
        }

        internal void Move(float dt)
        {
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) velocity.z = 0;
            // Moves by velocity alone, once a frame: no gravity, drag or collisions, unlike a
            // Unity rigidbody, which falls under gravity by default.
            transform.position += velocity * dt;
        }
    }

    public class Collision { }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureScale = new Vector2(1, 1);
        public Vector2 mainTextureOffset;
        public Material() { }
        public Material(Material source)
        {
            name = source.name; color = source.color;
            mainTextureScale = source.mainTextureScale; mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        Material shared;
        public Material material { get => shared ?? (shared = new Material()); set => shared = value; }
        public Material[] materials => new[] { material };
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer { }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector3[] normals = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        List<int[]> submeshes = new List<int[]> { new int[0] };

        public int[] triangles { get => submeshes.SelectMany(t => t).ToArray(); set => submeshes = new List<int[]> { value }; }
        public int subMeshCount => submeshes.Count;
        public int[] GetTriangles(int submesh) => submeshes[submesh];
        internal Mesh Copy() => new Mesh { name = name, vertices = vertices, normals = normals, uv = uv, submeshes = submeshes.ToList() };
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;
        /// <summary>Every clip given to PlayOneShot, in order.</summary>
        public List<AudioClip> oneShots = new List<AudioClip>();
        /// <summary>
        /// isPlaying stays true until Stop is called; in Unity it turns false once a non-looping
        /// clip ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip shot) => oneShots.Add(shot);
    }

    /// <summary>The engine's legacy animation player.</summary>
    public class Animation : Behaviour
    {
        /// <summary>Every clip name given to Play, in order.</summary>
        public List<string> played = new List<string>();
        public bool Play(string animation)
        {
            played.Add(animation);
            // Always returns true, even for an unknown name; Unity returns false when there is no
            // animation of that name.
            return true;
        }
    }

    public static class GUI
    {
        /// <summary>True on the frame the mouse presses inside the rectangle (y counted from the top), during OnGUI.</summary>
        public static bool Button(Rect position, string text) =>
            Engine.inGUI && Input.GetMouseButtonDown(0) &&
            position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction { }
}

namespace UnityEngine.UI
{
    /// <summary>Stand-in for the engine UI module's Text: keeps the text it is given.</summary>
    public class Text : Component
    {
        public string text;
    }
}
