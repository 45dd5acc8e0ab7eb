// Stand-in for Unity: the frame loop, time, coroutines, input, camera and 2D physics, with only the
// members the scripts in src/ call, and the host's controls Engine.Run and Engine.Mouse.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's controls: what the editor or player would do, not Unity's own API.</summary>
    public static class Engine
    {
        const float FrameTime = 0.02f;
        // Waits end on the first frame whose time reaches theirs, float rounding aside.
        const float Slack = 0.001f;

        internal static int frames;
        static List<GameObject> objects = new List<GameObject>();
        static List<MonoBehaviour> scripts = new List<MonoBehaviour>();
        static List<Coroutine> coroutines = new List<Coroutine>();
        static List<(MonoBehaviour script, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        internal static bool quit;

        internal static void Add(GameObject obj) => objects.Add(obj);
        internal static void Add(MonoBehaviour script) => scripts.Add(script);
        internal static void Add(Coroutine coroutine) => coroutines.Add(coroutine);
        internal static void Invoke(MonoBehaviour script, string method, float time) => invokes.Add((script, method, time));
        internal static bool Due(float time) => Time.time >= time - Slack;

        /// <summary>Drops every object that exists now: no more messages, coroutines or Invokes for them.</summary>
        internal static void DropAll()
        {
            foreach (GameObject obj in objects)
                obj.wasDropped = true;
            objects = new List<GameObject>();
            scripts = new List<MonoBehaviour>();
            coroutines = new List<Coroutine>();
            invokes = new List<(MonoBehaviour, string, float)>();
            touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        }

        /// <summary>Points the mouse at world point (x, y) and sets the left button, for the frames that follow.</summary>
        public static void Mouse(float x, float y, bool pressed)
        {
            Input.mousePosition = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0));
            Input.pressed = pressed;
        }

        /// <summary>Runs frames of 0.02 s of game time until seconds have passed, or until Application.Quit.</summary>
        public static void Run(float seconds)
        {
            quit = false;
            for (int n = (int)System.Math.Round(seconds / FrameTime); n > 0 && !quit; n--)
                Frame();
        }

        static void Frame()
        {
            frames++;
            Time.time = frames * FrameTime;
            Input.NextFrame();

            if (Input.GetMouseButtonDown(0))
            {
                Collider2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero).collider;
                if (hit != null)
                    SendAll(hit.gameObject, "OnMouseDown");
            }

            foreach (MonoBehaviour script in scripts.ToList())
                if (Running(script) && !script.started)
                {
                    script.started = true;
                    Send(script, "Start");
                }
            foreach (MonoBehaviour script in scripts.ToList())
                if (Running(script) && script.started)
                    Send(script, "Update");

            foreach (Coroutine coroutine in coroutines.ToList())
                if (!coroutine.owner.dropped && coroutine.Ready())
                    coroutine.Step();
            coroutines.RemoveAll(c => c.done);

            foreach (var due in invokes.Where(i => Due(i.time)).ToList())
            {
                invokes.Remove(due);
                Send(due.script, due.method);
            }

            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            List<BoxCollider2D> colliders = Colliders().ToList();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j]))
                        now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                SendAll(a.gameObject, "OnTriggerEnter2D", b);
                SendAll(b.gameObject, "OnTriggerEnter2D", a);
            }
            touching = now;
        }

        static bool Running(MonoBehaviour script) => !script.dropped && script.enabled && script.gameObject.activeSelf;

        /// <summary>Enabled colliders of active objects.</summary>
        internal static IEnumerable<BoxCollider2D> Colliders() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<BoxCollider2D>()).Where(c => c.enabled);

        static void SendAll(GameObject obj, string message, params object[] args)
        {
            foreach (MonoBehaviour script in obj.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, args);
        }

        /// <summary>Calls a message by name, public or not, when the script still exists.</summary>
        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            if (script.dropped)
                return;
            MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : args);
        }
    }

    public static class Time
    {
        /// <summary>Game seconds, moved on only by Engine.Run.</summary>
        public static float time { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Coroutine
    {
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        internal bool done;
        float until;
        int frame;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        internal bool Ready() => waitFor != null ? waitFor.done : Engine.frames > frame && Engine.Due(until);

        /// <summary>Runs up to the next yield and keeps what it waits for.</summary>
        internal void Step()
        {
            if (!routine.MoveNext())
            {
                done = true;
                return;
            }
            frame = Engine.frames;
            waitFor = routine.Current as Coroutine;
            until = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : Time.time;
        }
    }

    public static class Input
    {
        internal static bool pressed;
        static bool wasPressed, down, up;

        /// <summary>Screen pixels.</summary>
        public static Vector3 mousePosition { get; internal set; }

        internal static void NextFrame()
        {
            down = pressed && !wasPressed;
            up = !pressed && wasPressed;
            wasPressed = pressed;
        }

        public static bool GetMouseButton(int button) => pressed;
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButtonUp(int button) => up;
    }

    /// <summary>One orthographic camera at (0,0,-10) showing 5 world units above and below the centre, on a 1920x1080 screen.</summary>
    public class Camera
    {
        const float Width = 1920, Height = 1080, HalfHeight = 5, HalfWidth = HalfHeight * Width / Height, Z = -10;

        public static Camera main { get; } = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(new Vector3(p.x / Width, p.y / Height, p.z));

        internal Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * Width, v.y * Height, v.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 p) => new Vector3((p.x + HalfWidth) / (2 * HalfWidth), (p.y + HalfHeight) / (2 * HalfHeight), p.z - Z);

        public Vector3 ViewportToWorldPoint(Vector3 v) => new Vector3(v.x * 2 * HalfWidth - HalfWidth, v.y * 2 * HalfHeight - HalfHeight, v.z + Z);
    }

    public class Collider2D : Behaviour
    {
    }

    /// <summary>A box of size centred on its object's x and y.</summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1, 1);

        internal bool Contains(Vector2 p) =>
            System.Math.Abs(p.x - transform.position.x) <= size.x / 2 && System.Math.Abs(p.y - transform.position.y) <= size.y / 2;

        internal bool Overlaps(BoxCollider2D other) =>
            System.Math.Abs(other.transform.position.x - transform.position.x) < (size.x + other.size.x) / 2 &&
            System.Math.Abs(other.transform.position.y - transform.position.y) < (size.y + other.size.y) / 2;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public static class Physics2D
    {
        /// <summary>Only a zero direction is used: the hit is a collider holding the origin.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Engine.Colliders().FirstOrDefault(c => c.Contains(origin)) };
    }
}
