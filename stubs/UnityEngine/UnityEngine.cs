// A plain stand-in for the Unity engine: only the members called here. Transform turns about Y alone, as the scripts do.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	public bool destroyed; // Destroy only marks it: nothing is freed here

	public static void Destroy(Object obj) => obj.destroyed = true;
}

public class GameObject : Object
{
	/// <summary>
	/// Null unless set, unlike Unity, where a new object is tagged Untagged.
	/// </summary>
	public string tag;
	public readonly Transform transform = new();
	readonly List<Component> components = new();

	public GameObject(string name) { this.name = name; transform.gameObject = this; }

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T { gameObject = this, name = name };
		components.Add(component);
		Call(component, "Awake", null);
		return component;
	}

	public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

	/// <summary>
	/// When no component has the method nothing happens, unlike Unity, whose default SendMessage
	/// then logs an error.
	/// </summary>
	public void SendMessage(string methodName, object value = null)
	{
		foreach (var component in components) Call(component, methodName, value);
	}

	static void Call(Component component, string methodName, object value)
	{
		var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
	}
}

public class Component : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
	public Vector3 position, eulerAngles, localScale = new Vector3(1f, 1f, 1f);
	public Transform parent;
	public Transform root => parent == null ? this : parent.root;
	public Vector3 right => Turned(new Vector3(1f, 0f, 0f));

	public void Rotate(float x, float y, float z) => eulerAngles = eulerAngles + new Vector3(x, y, z);
	public void Translate(Vector3 translation) => position = position + Turned(translation);

	// Clockwise seen from above, as in Unity: 90 degrees takes z to x.
	Vector3 Turned(Vector3 v)
	{
		float a = eulerAngles.y * MathF.PI / 180f, sin = MathF.Sin(a), cos = MathF.Cos(a);
		return new Vector3(v.x * cos + v.z * sin, v.y, v.z * cos - v.x * sin);
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
	public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
}

public enum ForceMode { Impulse }

public class Rigidbody : Component
{
	public Vector3 velocity;

	/// <summary>
	/// Velocity changes at once, unlike Unity, which applies forces at the next physics step.
	/// </summary>
	public void AddForce(Vector3 force, ForceMode mode) => velocity = velocity + force; // unit mass
}

public class AudioClip : Object { }

public class AudioSource : Component
{
	public AudioClip clip, lastPlayed;
	public float volume = 1f;
	public bool mute;

	// No sound device: each play is a line on the console.
	public void Play() => Played(clip, "plays from its start");
	public void PlayOneShot(AudioClip clip) => Played(clip, "plays once");

	void Played(AudioClip played, string how)
	{
		lastPlayed = played;
		Debug.Log($"{name} {how}: {played.name}, volume {volume}, muted {mute}");
	}
}

public class Animator : Component { public float speed = 1f; }

public class Collider : Component { }

public class Collision
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
}

/// <summary>
/// Writable here, unlike Unity, where scripts may only read it.
/// </summary>
public static class Time { public static float deltaTime; }

public static class Random
{
	static readonly System.Random random = new();

	public static int Range(int min, int max) => random.Next(min, max);
	public static float Range(float min, float max) => min + random.NextSingle() * (max - min);
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
}
