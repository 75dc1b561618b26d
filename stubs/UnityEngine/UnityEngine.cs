// A plain stand-in for the Unity engine, which is the host and is not rebuilt here: only the members
// that the scripts, the example and the tests call. Turning about Y is all the scripts do, so
// Transform turns its vectors about Y alone.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        // Nothing is freed here: Destroy only marks the object.
        public bool destroyed;

        public static void Destroy(Object obj) { obj.destroyed = true; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform = new Transform();
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name) { this.name = name; transform.gameObject = this; }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components) Call(component, methodName, value);
        }

        private static void Call(Component component, string methodName, object value)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Transform parent;

        public Transform root { get { return parent == null ? this : parent.root; } }
        public Vector3 right { get { return Turned(new Vector3(1f, 0f, 0f)); } }

        public void Rotate(float x, float y, float z) { eulerAngles = eulerAngles + new Vector3(x, y, z); }
        public void Translate(Vector3 translation) { position = position + Turned(translation); }

        // Clockwise seen from above, as Unity turns: 90 degrees takes forward (z) to x.
        private Vector3 Turned(Vector3 v)
        {
            double a = eulerAngles.y * Math.PI / 180.0;
            return new Vector3((float)(v.x * Math.Cos(a) + v.z * Math.Sin(a)), v.y, (float)(v.z * Math.Cos(a) - v.x * Math.Sin(a)));
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator *(Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public override string ToString() { return $"({x:0.###}, {y:0.###}, {z:0.###})"; }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        // Unit mass: an impulse adds to the velocity as it is.
        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute;
        public AudioClip lastPlayed;

        // No sound device here: each play is one line on the console.
        public void Play() { Played(clip, "plays from its start"); }
        public void PlayOneShot(AudioClip clip) { Played(clip, "plays once"); }

        private void Played(AudioClip played, string how)
        {
            lastPlayed = played;
            Debug.Log($"{name} {how}: {played.name}, volume {volume}{(mute ? ", muted" : "")}");
        }
    }

    public class Animator : Component
    {
        public float speed = 1f;
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) { return random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }
}

namespace UnityEngine.UI
{
    // SoundManager has `using UnityEngine.UI;` and uses none of its types; a namespace of another
    // assembly exists for the compiler only when it holds a type.
    internal class Placeholder { }
}
