// Stand-in for the Unity engine, which cannot run here: not the engine, only the members that the
// game's scripts and the example's player call, doing what Unity does with them in a plain process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("tests")]

namespace UnityEngine {
	/// <summary>
	/// Base of the engine's objects; a destroyed one tests false.
	/// </summary>
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// Removes the object from the scene and calls OnDestroy on its scripts.
		/// </summary>
		public static void DestroyImmediate(GameObject obj)
		{
			if (obj.destroyed) return;
			obj.destroyed = true;
			GameObject.all.Remove(obj);
			foreach (var c in obj.components) {
				c.destroyed = true;
				(c as MonoBehaviour)?.Call("OnDestroy");
			}
		}

		public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
	}

	/// <summary>
	/// An object of the scene: a name and its components.
	/// </summary>
	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// The first active object of that name, or null.
		/// </summary>
		public static GameObject Find(string name) => all.Find(g => g.active && g.name == name);

		internal static IEnumerable<Component> activeComponents => all.Where(g => g.active).SelectMany(g => g.components);

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => active = value;

		/// <summary>
		/// Adds a component and calls its Awake, as Unity does when a scene loads.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}
	}

	/// <summary>
	/// A part of a GameObject.
	/// </summary>
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	/// <summary>
	/// A component that can be turned off.
	/// </summary>
	public class Behaviour : Component {
		public bool enabled = true;
	}

	/// <summary>
	/// A script; the engine calls its Awake, Start, Update and OnDestroy.
	/// </summary>
	public class MonoBehaviour : Behaviour {
		bool started;

		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

		/// <summary>
		/// Runs one frame: Start on each enabled script of an active object that has not started,
		/// then Update on each.
		/// </summary>
		public static void RunFrame()
		{
			Input.down = Input.next;
			Input.next = null;
			var scripts = GameObject.activeComponents.OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (var script in scripts.Where(b => b && !b.started)) {
				script.started = true;
				script.Call("Start");
			}
			foreach (var script in scripts.Where(b => b)) script.Call("Update");
		}
	}

	/// <summary>
	/// Local position and angles of a GameObject.
	/// </summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x}, {y}, {z})";
	}

	/// <summary>
	/// A camera; main is the first enabled one on an active object.
	/// </summary>
	public class Camera : Behaviour {
		public static Camera main => GameObject.activeComponents.OfType<Camera>().FirstOrDefault(c => c.enabled);
	}

	public class AudioClip : Object { }

	/// <summary>
	/// Stands in for the sound device: a played clip is printed by name.
	/// </summary>
	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + clip.name);
	}

	/// <summary>
	/// Saved ints and floats, written to PlayerPrefs.txt in the working directory and read back
	/// by the next process.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values = File.Exists(file)
			? File.ReadLines(file).Select(l => l.Split(' ')).ToDictionary(v => v[0], v => v[1] == "float" ? (object)float.Parse(v[2]) : int.Parse(v[2]))
			: new Dictionary<string, object>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out var v) && v is int i ? i : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
		public static void Save() => File.WriteAllLines(file, values.Select(p => $"{p.Key} {(p.Value is float ? "float" : "int")} {p.Value}"));
	}

	/// <summary>
	/// Scene loading; building a loaded scene's objects is the player's part.
	/// </summary>
	public static class Application {
		public static int loadedLevel = -1;

		/// <summary>
		/// Records the scene and destroys every object not handed to DontDestroyOnLoad.
		/// </summary>
		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			foreach (var obj in GameObject.all.Where(g => !g.kept).ToList()) Object.DestroyImmediate(obj);
		}

		/// <summary>
		/// All scenes are on disk here, so each is fully loaded.
		/// </summary>
		public static float GetStreamProgressForLevel(int index) => 1;
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	/// <summary>
	/// Keys: one pressed for the next frame is down during that frame.
	/// </summary>
	public static class Input {
		internal static KeyCode? next, down;
		public static bool GetKeyDown(KeyCode key) => down == key;
		public static void PressKey(KeyCode key) => next = key;
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour { }
}
