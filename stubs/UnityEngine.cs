// A plain stand-in for the Unity engine: only the members that src/, stubs/iTween.cs and player/ call.
// Vector3 and Quaternion are .NET's own; the console is the screen.
global using Vector3 = System.Numerics.Vector3;
global using Quaternion = System.Numerics.Quaternion;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	// Numbered as the console's keys.
	public enum KeyCode { Escape = 27, Space = 32, UpArrow = 38, DownArrow = 40 }

	public struct Rect { public float width, height; }
	public struct Color { public float a; }

	public static class Mathf {
		public static T Clamp<T>(T value, T min, T max) where T : System.Numerics.INumber<T> => T.Clamp(value, min, max);
	}

	public static class Time { public static float deltaTime; }
	public static class Screen { public static int width = 800, height = 600; }
	public static class Input { public static bool GetKeyDown(KeyCode key) => Player.keys.Contains(key); }

	public static class Application {
		public static string dataPath = Environment.CurrentDirectory;
		/// <summary>
		/// The old scene is cleared and the new one is built at once, inside the call, whereas
		/// Unity finishes loading a level only in the next frame.
		/// </summary>
		public static void LoadLevel(string name) { Player.scene.Clear(); Player.levels[name](); }
		public static void Quit() => Player.running = false;
	}

	// Stands for Unity's player, which the host drives.
	public static class Player {
		public static List<GameObject> scene = new List<GameObject>();
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool running = true;

		public static void Step(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour behaviour in scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) {
				if (!scene.Contains(behaviour.gameObject)) continue;
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.routine = behaviour.Call("Start") as IEnumerator;
					behaviour.Resume();
				}
				behaviour.Call("Update");
				if (behaviour.routine != null && scene.Contains(behaviour.gameObject) && (behaviour.wait -= deltaTime) <= 0) behaviour.Resume();
			}
			keys.Clear();
		}
	}

	public class GameObject {
		public Transform transform = new Transform();
		internal List<Component> components = new List<Component>();
		public GameObject() => Player.scene.Add(this);
		public Renderer renderer => GetComponent<Renderer>();
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		internal Component Add(Component component) { component.gameObject = this; components.Add(component); return component; }
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;
	}

	public class Component {
		public GameObject gameObject;
		public GUITexture guiTexture => gameObject.GetComponent<GUITexture>();
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal IEnumerator routine;
		internal float wait;

		internal object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		internal void Resume() {
			// Every yielded value is read as WaitForSeconds, whereas Unity also accepts null and
			// other yield instructions.
			if (routine?.MoveNext() == true) wait = ((WaitForSeconds)routine.Current).seconds;
			else routine = null;
		}

		/// <summary>
		/// Fresh components with default fields are made here, whereas Unity's Instantiate copies
		/// the original's field values.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject();
			foreach (Component component in original.components) copy.Add((Component)Activator.CreateInstance(component.GetType()));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// The object leaves the scene at once, whereas Unity delays destruction until after the
		/// current Update loop.
		/// </summary>
		public static void Destroy(GameObject obj) => Player.scene.Remove(obj);
	}

	public class WaitForSeconds(float seconds) {
		public float seconds = seconds;
	}

	public class Texture { }
	public class Material { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material(); }

	public class GUITexture : Component {
		public Rect pixelInset;
		public Color color;
	}

	public class GUIText : Component {
		string shown;
		public string text { get => shown; set { shown = value; Console.WriteLine(value); } }
	}
}
