// Stand-in for the Unity engine (UnityEngine): a plain, small engine so that the game's scripts run in a console host. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine;

public class Object
{
    internal string n;
    internal bool destroyed;
    public string name
    {
        get => this is Component c ? c.go.n : n;
        set { if (this is Component c) c.go.n = value; else n = value; }
    }
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    public static Object Instantiate(Object original) => Copy(original, null, null);
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Copy(original, position, rotation);

    static Object Copy(Object original, Vector3? pos, Quaternion? rot)
    {
        var src = original as GameObject ?? ((Component)original).go;
        var map = new Dictionary<Object, Object>();
        var root = Clone(src, null, map);
        foreach (var p in map)
        {
            if (p.Key is not Component s)
                continue;
            var d = (Component)p.Value;
            // Copies every instance field, private and unserialized ones too, and remaps
            // references into the new tree; Unity copies only serialized fields.
            for (var t = s.GetType(); t != typeof(Transform) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(d, Remap(f.GetValue(s), map));
            if (s is Transform a)
            {
                var b = (Transform)d;
                b.localPosition = a.localPosition;
                b.localRotation = a.localRotation;
                b.localScale = a.localScale;
            }
        }
        if (pos != null)
        {
            root.transform.position = pos.Value;
            root.transform.rotation = rot.Value;
        }
        // The clone always ends up active, unlike Unity, where cloning an inactive object gives an
        // inactive copy.
        root.SetActive(true);
        return map[original];
    }

    static GameObject Clone(GameObject g, Transform parent, Dictionary<Object, Object> map)
    {
        var c = new GameObject(g.n, g.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
        c.tag = g.tag;
        c.layer = g.layer;
        c.activeSelf = parent != null && g.activeSelf;
        c.transform.SetParent(parent, false);
        map[g] = c;
        map[g.transform] = c.transform;
        foreach (var k in g.comps.Skip(1))
            map[k] = c.AddComponent(k.GetType());
        foreach (var t in g.transform.ch)
            Clone(t.go, c.transform, map);
        return c;
    }

    static object Remap(object v, Dictionary<Object, Object> map)
    {
        if (v is Object o)
            return map.TryGetValue(o, out var c) ? c : v;
        if (v is Array a)
        {
            a = (Array)a.Clone();
            for (int i = 0; i < a.Length; i++)
                a.SetValue(Remap(a.GetValue(i), map), i);
            return a;
        }
        if (v != null && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
        {
            var l = (IList)Activator.CreateInstance(v.GetType());
            foreach (var e in (IList)v)
                l.Add(Remap(e, map));
            return l;
        }
        return v;
    }

    /// <summary>
    /// Destruction is immediate and sends no OnDestroy; Unity destroys at the end of the frame and
    /// calls OnDestroy.
    /// </summary>
    public static void Destroy(Object o)
    {
        if (o is GameObject g)
        {
            Kill(g);
            g.transform.p?.ch.Remove(g.transform);
            g.transform.p = null;
        }
        else if (o is Component c)
        {
            c.destroyed = true;
            c.go.comps.Remove(c);
        }
    }

    static void Kill(GameObject g)
    {
        g.destroyed = true;
        g.activeSelf = false;
        Engine.all.Remove(g);
        foreach (var c in g.comps)
            c.destroyed = true;
        foreach (var t in g.transform.ch)
            Kill(t.go);
    }

    public static void DontDestroyOnLoad(Object o) => ((o as GameObject)?.transform ?? ((Component)o).transform).root.go.keep = true;
}

public class GameObject : Object
{
    internal List<Component> comps = new();
    internal bool keep;
    public string tag = "Untagged";
    public int layer;
    public Transform transform { get; }
    public bool activeSelf { get; internal set; } = true;
    public bool activeInHierarchy => activeSelf && (transform.p == null || transform.p.go.activeInHierarchy);

    public GameObject(string name, params Type[] components)
    {
        n = name;
        transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
        transform.go = this;
        comps.Add(transform);
        Engine.all.Add(this);
        foreach (var t in components)
            if (t != typeof(RectTransform))
                AddComponent(t);
    }

    /// <summary>
    /// This engine never sends OnEnable or OnDisable, unlike Unity; activation only runs a first
    /// Awake.
    /// </summary>
    public void SetActive(bool value)
    {
        activeSelf = value;
        if (activeInHierarchy)
            Engine.Wake(this);
    }

    public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

    public Component AddComponent(Type type)
    {
        var c = (Component)Activator.CreateInstance(type);
        c.go = this;
        comps.Add(c);
        if (activeInHierarchy)
            Engine.Awake(c);
        return c;
    }

    public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

    public T[] GetComponentsInChildren<T>(bool includeInactive = false)
    {
        var l = new List<T>();
        Collect(l, includeInactive);
        return l.ToArray();
    }

    void Collect<T>(List<T> l, bool inactive)
    {
        if (!inactive && !activeInHierarchy)
            return;
        l.AddRange(comps.OfType<T>());
        foreach (var t in transform.ch)
            t.go.Collect(l, inactive);
    }
}

public class Component : Object
{
    internal GameObject go;
    internal bool awoken, started;
    public GameObject gameObject => go;
    public Transform transform => go.transform;
    public string tag { get => go.tag; set => go.tag = value; }
    public T GetComponent<T>() => go.GetComponent<T>();
    public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
}

public class Behaviour : Component
{
}

public class MonoBehaviour : Behaviour
{
    public Coroutine StartCoroutine(IEnumerator routine)
    {
        var r = new Engine.Co { c = this, e = routine, f = Engine.frame };
        if (Engine.Step(r))
            Engine.cos.Add(r);
        return new Coroutine();
    }
}

public class Coroutine
{
}

public class WaitForSeconds
{
    internal float s;
    public WaitForSeconds(float seconds) { s = seconds; }
}

public class SerializeField : Attribute
{
}

public static class Engine
{
    internal class Co { public Component c; public IEnumerator e; public int f; public double at; }
    internal static List<GameObject> all = new();
    internal static List<Co> cos = new();
    internal static int frame;
    static HashSet<(Collider, Collider)> pairs = new();
    static Dictionary<(Type, string), MethodInfo> cache = new();

    public static void RunFrames(int n)
    {
        for (; n > 0; n--)
        {
            frame++;
            // Every frame is a fixed 0.02 s times timeScale with one FixedUpdate; Unity uses real
            // frame time and may run several or no FixedUpdates per frame.
            Time.dt = 0.02f * Time.timeScale;
            Time.t += Time.dt;
            foreach (var c in Live())
                if (Ok(c) && c.awoken && !c.started)
                {
                    c.started = true;
                    Call(c, "Start");
                }
            Phase("FixedUpdate");
            Physics();
            Phase("Update");
            foreach (var r in cos.ToArray())
                if (!Ok(r.c))
                    cos.Remove(r);
                else if (r.f != frame && Time.t + 1e-4 >= r.at && !Step(r))
                    cos.Remove(r);
            Phase("LateUpdate");
            SceneManagement.SceneManager.Finish();
        }
    }

    internal static List<Component> Live() => all.SelectMany(g => g.comps).ToList();
    internal static bool Ok(Component c) => !c.destroyed && c.go.activeInHierarchy;

    static void Phase(string m)
    {
        foreach (var c in Live())
            if (Ok(c) && c.started)
                Call(c, m);
    }

    internal static bool Step(Co r)
    {
        if (!r.e.MoveNext())
            return false;
        // Only WaitForSeconds delays by time; any other yield, a nested coroutine included, waits
        // one frame, whereas Unity waits for a nested coroutine to finish.
        r.at = r.e.Current is WaitForSeconds w ? Time.t + w.s : 0;
        return true;
    }

    internal static void Wake(GameObject g)
    {
        foreach (var c in g.comps.ToArray())
            if (g.activeInHierarchy)
                Awake(c);
        foreach (var t in g.transform.ch.ToArray())
            if (t.go.activeInHierarchy)
                Wake(t.go);
    }

    internal static void Awake(Component c)
    {
        if (c.awoken || c.destroyed)
            return;
        c.awoken = true;
        Call(c, "Awake");
    }

    internal static void Call(Component c, string m, object arg = null)
    {
        var t = c.GetType();
        if (!cache.TryGetValue((t, m), out var mi))
        {
            for (var b = t; b != null && mi == null; b = b.BaseType)
                mi = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == m && x.GetParameters().Length <= 1);
            cache[(t, m)] = mi;
        }
        try
        {
            mi?.Invoke(c, mi.GetParameters().Length == 0 ? null : new[] { arg });
        }
        catch (TargetInvocationException e)
        {
            ExceptionDispatchInfo.Capture(e.InnerException).Throw();
        }
    }

    static void Send(GameObject g, string m, object arg)
    {
        foreach (var c in g.comps.ToArray())
            if (!c.destroyed)
                Call(c, m, arg);
    }

    /// <summary>
    /// Boxes are compared axis-aligned, ignoring rotation and scale, which Unity's BoxCollider
    /// follows.
    /// </summary>
    static bool Hit(Collider a, Collider b)
    {
        var d = a.transform.position + a.center - b.transform.position - b.center;
        return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
    }

    static void Physics()
    {
        var live = Live();
        // Bodies only move by velocity: no gravity and no collision response, unlike Unity's
        // Rigidbody.
        foreach (var r in live.OfType<Rigidbody>())
            if (Ok(r))
                r.transform.position += r.velocity * Time.dt;
        foreach (var (a, b) in pairs.ToArray())
            if (!Ok(a) || !Ok(b) || !Hit(a, b))
            {
                pairs.Remove((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a.go, "OnTriggerExit", b);
                    Send(b.go, "OnTriggerExit", a);
                }
            }
        var cs = live.OfType<Collider>().Where(Ok).ToList();
        for (int i = 0; i < cs.Count; i++)
            for (int j = i + 1; j < cs.Count; j++)
            {
                Collider a = cs[i], b = cs[j];
                if (!Ok(a) || !Ok(b) || a.transform.root == b.transform.root || !Hit(a, b))
                    continue;
                // Any two colliders interact here without the Rigidbody Unity requires, and only
                // OnCollisionEnter is sent, never Stay or Exit.
                bool trig = a.isTrigger || b.isTrigger, fresh = pairs.Add((a, b));
                if (trig)
                {
                    Send(a.go, fresh ? "OnTriggerEnter" : "OnTriggerStay", b);
                    Send(b.go, fresh ? "OnTriggerEnter" : "OnTriggerStay", a);
                }
                else if (fresh)
                {
                    Send(a.go, "OnCollisionEnter", new Collision { gameObject = b.go });
                    Send(b.go, "OnCollisionEnter", new Collision { gameObject = a.go });
                }
            }
    }
}

public class Transform : Component
{
    internal Transform p;
    internal List<Transform> ch = new();
    public Vector3 localPosition;
    public Quaternion localRotation = Quaternion.identity;
    public Vector3 localScale = Vector3.one;

    public Vector3 position
    {
        // Ignores the parents' scale, which Unity applies.
        get => p == null ? localPosition : p.position + p.rotation * localPosition;
        set => localPosition = p == null ? value : Quaternion.Inverse(p.rotation) * (value - p.position);
    }
    public Quaternion rotation
    {
        get => p == null ? localRotation : p.rotation * localRotation;
        set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
    }
    public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
    public Transform parent { get => p; set => SetParent(value, true); }
    public Transform root => p == null ? this : p.root;
    public Vector3 right => rotation * Vector3.right;
    public Vector3 forward => rotation * Vector3.forward;
    public Vector3 up => rotation * Vector3.up;
    /// <summary>
    /// Matches a direct child's name only; Unity also accepts a path such as "a/b".
    /// </summary>
    public Transform Find(string name) => ch.FirstOrDefault(c => c.go.n == name);
    public void Translate(Vector3 v) => position += rotation * v;
    public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);

    public void SetParent(Transform parent, bool worldPositionStays = true)
    {
        var pos = position;
        var rot = rotation;
        p?.ch.Remove(this);
        p = parent;
        p?.ch.Add(this);
        if (worldPositionStays)
        {
            position = pos;
            rotation = rot;
        }
        if (go.activeInHierarchy)
            Engine.Wake(go);
    }

    public void SetAsLastSibling()
    {
        p?.ch.Remove(this);
        p?.ch.Add(this);
    }
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public struct Vector2
{
    public float x, y;
    public Vector2(float x, float y) { this.x = x; this.y = y; }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
    public static readonly Vector3 zero = new(0, 0), one = new(1, 1, 1), forward = new(0, 0, 1),
        up = new(0, 1), left = new(-1, 0), right = new(1, 0);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
    public static Vector3 operator -(Vector3 a) => new(-a.x, -a.y, -a.z);
    public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
    public static Vector3 operator *(float f, Vector3 a) => a * f;
    public static Vector3 operator /(Vector3 a, float f) => new(a.x / f, a.y / f, a.z / f);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
    internal static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", F(x), F(y), F(z));
    static float F(float v) => MathF.Round(v, 2) + 0f;
}

public struct Quaternion
{
    public float x, y, z, w;
    public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    public static readonly Quaternion identity = new(0, 0, 0, 1);

    public static Quaternion AngleAxis(float angle, Vector3 axis)
    {
        var h = angle * MathF.PI / 360;
        var v = axis.normalized * MathF.Sin(h);
        return new(v.x, v.y, v.z, MathF.Cos(h));
    }

    public static Quaternion Euler(float x, float y, float z) => AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
    internal static Quaternion Inverse(Quaternion q) => new(-q.x, -q.y, -q.z, q.w);

    public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
    {
        t = Mathf.Clamp01(t);
        if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0)
            b = new(-b.x, -b.y, -b.z, -b.w);
        var r = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
        var m = MathF.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
        return new(r.x / m, r.y / m, r.z / m, r.w / m);
    }

    public static Quaternion operator *(Quaternion a, Quaternion b) => new(
        a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
        a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
        a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
        a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        var u = new Vector3(q.x, q.y, q.z);
        var t = Vector3.Cross(u, v) * 2;
        return v + t * q.w + Vector3.Cross(u, t);
    }

    public Vector3 eulerAngles
    {
        get
        {
            float s = 2 * (w * x - y * z), ex = MathF.Asin(Math.Clamp(s, -1, 1)), ey, ez = 0;
            if (MathF.Abs(s) < 0.9999f)
            {
                ey = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                ez = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
            }
            else
                ey = MathF.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
            static float D(float r) => (r * 180 / MathF.PI % 360 + 360) % 360;
            return new(D(ex), D(ey), D(ez));
        }
    }
}

public static class Mathf
{
    public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
    public static float Min(float a, float b) => Math.Min(a, b);
    public static int Min(int a, int b) => Math.Min(a, b);
    public static float Max(float a, float b) => Math.Max(a, b);
    public static int Max(int a, int b) => Math.Max(a, b);
    public static float Clamp(float v, float a, float b) => v < a ? a : v > b ? b : v;
    public static int Clamp(int v, int a, int b) => v < a ? a : v > b ? b : v;
    public static float Clamp01(float v) => Clamp(v, 0, 1);
    public static float Abs(float f) => Math.Abs(f);
    public static int CeilToInt(float f) => (int)MathF.Ceiling(f);
}

public static class Random
{
    static System.Random r = new();
    public static int Range(int min, int max) => max > min ? r.Next(min, max) : min;
    public static float Range(float min, float max) => min + (float)r.NextDouble() * (max - min);
}

public struct Color
{
    public float r, g, b, a;
    public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
    public static readonly Color white = new(1, 1, 1), black = new(0, 0, 0), red = new(1, 0, 0), green = new(0, 1, 0),
        blue = new(0, 0, 1), yellow = new(1, 0.92f, 0.016f);
    public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
}

public static class Debug
{
    public static void Log(object message) => Console.Out.WriteLine("log: " + message);
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public static class Time
{
    internal static float dt;
    internal static double t;
    public static float deltaTime => dt;
    public static float timeScale { get; set; } = 1;
}

public class Collider : Component
{
    public Vector3 center, size = Vector3.one;
    public bool isTrigger;
}

public class BoxCollider : Collider
{
}

public class Collision
{
    public GameObject gameObject;
}

public class Rigidbody : Component
{
    public Vector3 velocity;
}

public struct RaycastHit
{
    public float distance;
}

public struct LayerMask
{
    int v;
    public static implicit operator LayerMask(int i) => new() { v = i };
    public static implicit operator int(LayerMask m) => m.v;
}

public static class Physics
{
    /// <summary>The nearest box on the mask's layers along the ray; a box the ray starts in is not hit.</summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
    {
        hit = new RaycastHit { distance = float.MaxValue };
        float[] dir = { direction.x, direction.y, direction.z };
        foreach (var c in Engine.Live().OfType<Collider>())
        {
            if (!Engine.Ok(c) || (layerMask & 1 << c.go.layer) == 0)
                continue;
            Vector3 v = origin - c.transform.position - c.center;
            float[] o = { v.x, v.y, v.z }, half = { c.size.x / 2, c.size.y / 2, c.size.z / 2 };
            float near = 0, far = maxDistance;
            for (int i = 0; i < 3; i++)
            {
                float d = dir[i], h = half[i];
                if (d == 0 && Math.Abs(o[i]) > h)
                    far = -1;
                else if (d != 0)
                {
                    // Distances count in lengths of direction; Unity normalizes direction, so they
                    // agree only for unit vectors.
                    float t1 = (-h - o[i]) / d, t2 = (h - o[i]) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
            }
            if (near > 0 && near <= far && near < hit.distance)
                hit.distance = near;
        }
        return hit.distance <= maxDistance;
    }
}

public class AudioClip : Object
{
    public float length;
}

public class AudioSource : Behaviour
{
    public AudioClip clip;
    public float volume = 1, pitch = 1, time, minDistance = 1, maxDistance = 500, dopplerLevel = 1;
    public bool loop, mute;
    public bool isPlaying { get; private set; }
    /// <summary>
    /// No sound plays, and isPlaying stays true until Stop, even where Unity would end a
    /// non-looping clip.
    /// </summary>
    public void Play() => isPlaying = true;
    public void Stop() => isPlaying = false;
}

public struct Keyframe
{
    public float time, value;
    public Keyframe(float time, float value) { this.time = time; this.value = value; }
}

public class AnimationCurve
{
    Keyframe[] k;
    public AnimationCurve(params Keyframe[] keys) { k = keys; }
    public static AnimationCurve Linear(float t0, float v0, float t1, float v1) => new(new Keyframe(t0, v0), new Keyframe(t1, v1));

    /// <summary>
    /// Straight lines between keys; Unity interpolates with tangents, which agrees for curves made
    /// by Linear.
    /// </summary>
    public float Evaluate(float t)
    {
        if (k.Length == 0)
            return 0;
        if (t <= k[0].time)
            return k[0].value;
        for (int i = 1; i < k.Length; i++)
            if (t <= k[i].time)
                return k[i - 1].value + (k[i].value - k[i - 1].value) * (t - k[i - 1].time) / (k[i].time - k[i - 1].time);
        return k[^1].value;
    }
}

public class Material : Object
{
    Dictionary<string, Color> d = new();
    public void SetColor(string property, Color c) => d[property] = c;
    public Color GetColor(string property) => d.TryGetValue(property, out var c) ? c : Color.white;
}

public class Camera : Behaviour
{
    public static Camera main => Engine.Live().OfType<Camera>().FirstOrDefault(c => Engine.Ok(c) && c.tag == "MainCamera");
}

public static class Input
{
    /// <summary>
    /// Always zero, unlike Unity, which reports the device's accelerometer.
    /// </summary>
    public static Vector3 acceleration => Vector3.zero;
}

public static class Resources
{
    static Dictionary<string, Object> d = new();
    public static void Register(string path, Object asset) => d[path] = asset;
    public static Object Load(string path) => d.GetValueOrDefault(path);
    /// <summary>
    /// An unregistered AudioClip path gives a new clip named after the path, where Unity gives
    /// null.
    /// </summary>
    public static T Load<T>(string path) where T : Object => Load(path) as T ?? (typeof(T) == typeof(AudioClip) ? (T)(Object)new AudioClip { name = path } : null);
}

public static class Application
{
    /// <summary>
    /// The working directory, unlike Unity's per-application data folder.
    /// </summary>
    public static string persistentDataPath => Directory.GetCurrentDirectory();
}
