// Stand-in for the Unity engine (UnityEngine): only the members that the game calls, plus Engine,
// the frame loop and the tap that the host and the tests drive in Unity's place. Nothing is drawn;
// what the engine would do on a device is printed to Engine.printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y) : this(x, y, 0f) {
		}

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Component {
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Transform parent;
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent) {
			parent = newParent;
			newParent.children.Add(this);
		}

		// A path of child names joined by "/", as Unity's Transform.Find takes it.
		public Transform Find(string path) {
			Transform found = this;
			foreach (string name in path.Split('/')) {
				found = found.children.Find(child => child.gameObject.name == name);
				if (found == null) return null;
			}
			return found;
		}

		public IEnumerator GetEnumerator() {
			return children.GetEnumerator();
		}
	}

	public class GameObject {
		public string name;
		public bool activeSelf = true;
		Transform ownTransform;
		List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			ownTransform = AddComponent<Transform>();
		}

		public Transform transform { get { return ownTransform; } }

		public bool activeInHierarchy {
			get { return activeSelf && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() where T : Component {
			foreach (Component component in components) {
				if (component is T) return (T)component;
			}
			return null;
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) Engine.behaviours.Add(component as MonoBehaviour);
			return component;
		}
	}

	public class AudioClip {
		public string name;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public void Play() {
			Engine.Print("AudioSource " + gameObject.name + (loop ? ": loops " : ": plays ") + clip.name);
		}
	}

	public enum KeyCode { None, Escape }

	public static class Application {
		public static void OpenURL(string url) {
			Engine.Print("Application.OpenURL " + url);
		}

		public static void Quit() {
			Engine.Print("Application.Quit");
			Engine.quitRequested = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Engine.Print(message.ToString());
		}

		public static void LogError(object message) {
			Engine.Print("Error: " + message);
		}
	}

	public static class Input {
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) {
			return button == 0 && Engine.mouseDown;
		}

		public static bool GetKeyDown(KeyCode key) {
			return Engine.keyDown == key;
		}
	}

	public static class Time {
		public static float deltaTime = 1f / 60f;
	}

	// The screen is measured in layout units, with the layouts' origin at its centre.
	public static class Screen {
		public static int width = 640;
		public static int height = 1136;
	}

	public static class SystemInfo {
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	// A layout "Layouts/<Name>" is built from Resources/Layouts/<Name>.txt: one object a line, its
	// path under the layout's root, optionally followed by UILabel. Any other path gives an
	// AudioClip named by the path.
	public static class Resources {
		static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static T Load<T>(string path) where T : class {
			if (typeof(T) == typeof(GameObject)) return LoadLayout(Path.Combine(folder, path + ".txt")) as T;
			return new AudioClip { name = path } as T;
		}

		public static T[] LoadAll<T>(string path) where T : class {
			string[] files = Directory.GetFiles(Path.Combine(folder, path), "*.txt");
			Array.Sort(files, StringComparer.Ordinal);
			return Array.ConvertAll(files, file => LoadLayout(file) as T);
		}

		static GameObject LoadLayout(string file) {
			GameObject root = new GameObject(Path.GetFileNameWithoutExtension(file));
			foreach (string line in File.ReadAllLines(file)) {
				string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (words.Length == 0) continue;
				Transform parent = root.transform;
				string[] names = words[0].Split('/');
				for (int i = 0; i < names.Length; i++) {
					Transform child = parent.Find(names[i]);
					if (child == null) {
						GameObject made = new GameObject(names[i]);
						if (i == names.Length - 1 && words.Length > 1 && words[1] == "UILabel") made.AddComponent<UILabel>();
						else made.AddComponent<UISprite>();
						made.transform.SetParent(parent);
						child = made.transform;
					}
					parent = child;
				}
			}
			return root;
		}
	}

	// Kept in PlayerPrefs.txt in the working directory, read again after Engine.Reset.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int>();
					if (File.Exists(file)) {
						foreach (string line in File.ReadAllLines(file)) {
							string[] pair = line.Split('\t');
							values[pair[0]] = int.Parse(pair[1]);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue) {
			int value;
			return Values.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Values[key] = value;
		}

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(file, lines);
		}

		public static void DeleteAll() {
			values = new Dictionary<string, int>();
			File.Delete(file);
		}

		internal static void Reload() {
			values = null;
		}
	}

	// What the engine itself does on a device: the frame loop, a tap, the back key and the quit.
	public static class Engine {
		public static List<string> printed = new List<string>();
		public static bool quitRequested;
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static bool mouseDown;
		internal static KeyCode keyDown;
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		// A fresh start of the program: no behaviours, nothing printed, PlayerPrefs read again.
		public static void Reset() {
			behaviours.Clear();
			started.Clear();
			printed.Clear();
			quitRequested = false;
			PlayerPrefs.Reload();
		}

		public static void Print(string line) {
			printed.Add(line);
		}

		public static void Frame() {
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) {
				if (started.Add(behaviour)) Call(behaviour, "Start");
				Call(behaviour, "Update");
			}
		}

		public static void Frames(float seconds) {
			for (float time = 0f; time < seconds; time += Time.deltaTime) Frame();
		}

		// Mouse down for one frame at the object's position, and its onClick when it is active in
		// the hierarchy and on screen. Returns why a tap was refused, or null.
		public static string Tap(GameObject target) {
			if (!target.activeInHierarchy) return target.name + " is not shown";
			if (!OnScreen(target)) return target.name + " is off screen";
			UIEventListener listener = target.GetComponent<UIEventListener>();
			if (listener == null || listener.onClick == null) return target.name + " does nothing on a tap";
			Vector3 position = Position(target.transform);
			Input.mousePosition = new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f);
			mouseDown = true;
			listener.onClick(target);
			Frame();
			mouseDown = false;
			return null;
		}

		public static void PressKey(KeyCode key) {
			keyDown = key;
			Frame();
			keyDown = KeyCode.None;
		}

		public static void Quit() {
			foreach (MonoBehaviour behaviour in behaviours.ToArray()) Call(behaviour, "OnApplicationQuit");
		}

		public static bool OnScreen(GameObject target) {
			Vector3 position = Position(target.transform);
			return Math.Abs(position.x) <= Screen.width / 2f && Math.Abs(position.y) <= Screen.height / 2f;
		}

		static Vector3 Position(Transform transform) {
			Vector3 position = new Vector3();
			for (Transform t = transform; t != null; t = t.parent) {
				position.x += t.localPosition.x;
				position.y += t.localPosition.y;
			}
			return position;
		}

		static void Call(MonoBehaviour behaviour, string method) {
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null) info.Invoke(behaviour, null);
		}
	}
}
