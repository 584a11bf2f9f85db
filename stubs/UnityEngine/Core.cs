// Stand-in for the Unity engine (UnityEngine): objects, components, transform, scripts, input,
// time, animator, sprites, resources and logging, with only the members that the scripts and the
// start call. Host.cs beside it is the engine's loop. A parent's rotation is not passed on to its
// children: no script turns an object that has children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object equals null and tests false.
        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Dead(o);
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies a game object with its components and children, named "name(Clone)".</summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone((GameObject)(Object)original, map);
            copy.name += "(Clone)";
            // References inside the copied hierarchy point at the copies, as in the engine.
            foreach (var o in map.Values)
            {
                for (var t = o.GetType(); t != null; t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(o) is Object v && map.TryGetValue(v, out var mapped))
                            f.SetValue(o, mapped);
                if (o is Transform tr) tr.children = tr.children.Select(c => (Transform)map[c]).ToList();
            }
            foreach (var o in map.Values)
                if (o is MonoBehaviour script && script.gameObject.activeInHierarchy) Host.Send(script, "Awake");
            return (T)(Object)copy;
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = (GameObject)original.MemberwiseClone();
            copy.prefab = false;
            map[original] = copy;
            copy.components = original.components.Select(c => (Component)(map[c] = (Component)c.MemberwiseClone())).ToList();
            Host.objects.Add(copy);
            foreach (var child in original.transform.children) Clone(child.gameObject, map);
            return copy;
        }

        /// <summary>Destroys at the end of the frame; null is ignored.</summary>
        public static void Destroy(Object o)
        {
            if (!(o is null)) Host.pending.Add(o);
        }

        public static void DestroyImmediate(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                foreach (var child in go.transform.children.ToArray()) DestroyImmediate(child.gameObject);
                go.transform.parent?.children.Remove(go.transform);
                foreach (var c in go.components) c.destroyed = true;
                Host.objects.Remove(go);
            }
            else if (o is Component component)
            {
                component.gameObject.components.Remove(component);
            }
            o.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal List<Component> components = new List<Component>();
        internal bool prefab;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool isPrefab => prefab || (transform.parent != null && transform.parent.gameObject.isPrefab);
        internal bool live => !destroyed && !isPrefab && activeInHierarchy;

        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>The first component of type T, also by base type.</summary>
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        /// <summary>Adds a component; a script on an object in the scene wakes at once.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour script && live) Host.Send(script, "Awake");
            return c;
        }

        /// <summary>Calls the named method, public or private, of every script on the object.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
                received |= Host.Send(script, methodName, value);
            if (!received) Debug.Log($"SendMessage {methodName} has no receiver!");
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(g => g.live && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Host.objects.FirstOrDefault(g => g.live && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
            set => localPosition = parent == null ? value : Divide(value - parent.position, parent.lossyScale);
        }

        public Vector3 eulerAngles
        {
            get => localEulerAngles;
            set => localEulerAngles = value;
        }

        public Vector3 right => Rotate(new Vector3(1, 0, 0));
        public Vector3 up => Rotate(new Vector3(0, 1, 0));

        /// <summary>Keeps the world position and scale, as the engine does by default.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position, worldScale = lossyScale;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            localScale = newParent == null ? worldScale : Divide(worldScale, newParent.lossyScale);
            position = worldPosition;
        }

        static Vector3 Divide(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);

        // The engine's Euler order: about z, then x, then y.
        Vector3 Rotate(Vector3 v)
        {
            double rx = localEulerAngles.x * Math.PI / 180, ry = localEulerAngles.y * Math.PI / 180, rz = localEulerAngles.z * Math.PI / 180;
            double x = v.x * Math.Cos(rz) - v.y * Math.Sin(rz), y = v.x * Math.Sin(rz) + v.y * Math.Cos(rz), z = v.z;
            (y, z) = (y * Math.Cos(rx) - z * Math.Sin(rx), y * Math.Sin(rx) + z * Math.Cos(rx));
            (x, z) = (x * Math.Cos(ry) + z * Math.Sin(ry), -x * Math.Sin(ry) + z * Math.Cos(ry));
            return new Vector3((float)x, (float)y, (float)z);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        /// <summary>Runs the named coroutine up to its first yield at once.</summary>
        public void StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            Host.Resume(this, (IEnumerator)method.Invoke(this, null));
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public abstract class Renderer : Component
    {
        public abstract Bounds bounds { get; }
    }

    public class SpriteRenderer : Renderer
    {
        public bool flipX;
        public Sprite sprite;
        public override Bounds bounds => new Bounds(transform.position, Vector3.Scale(sprite == null ? Vector3.zero : (Vector3)sprite.size, transform.lossyScale));
    }

    /// <summary>A blank placeholder; its size stands in for the texture's, in world units.</summary>
    public class Sprite : Object
    {
        public Vector2 size = new Vector2(1, 1);
    }

    /// <summary>Keeps the parameters that are set and the state last played, readable back.</summary>
    public class Animator : Component
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        /// <summary>Not the engine's: the state last asked for by Play.</summary>
        public string playedState;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && (bool)v;
        public void Play(string stateName) { playedState = stateName; }
    }

    public enum KeyCode { A, D, J, K, P, R, Space, LeftArrow, RightArrow }

    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);
        public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && previous.Contains(key);

        /// <summary>"Horizontal": -1, 0 or 1 from the arrows and A/D, with no smoothing.</summary>
        public static float GetAxis(string axisName)
        {
            return (held.Contains(KeyCode.RightArrow) || held.Contains(KeyCode.D) ? 1 : 0)
                 - (held.Contains(KeyCode.LeftArrow) || held.Contains(KeyCode.A) ? 1 : 0);
        }
    }

    public static class Time
    {
        /// <summary>A fixed step of 50 frames a second.</summary>
        public static float deltaTime => 0.02f;
        internal static float time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Resources
    {
        /// <summary>The prefab registered under the path, or null.</summary>
        public static T Load<T>(string path) where T : Object => Host.prefabs.TryGetValue(path, out var o) ? o as T : null;
    }
}
