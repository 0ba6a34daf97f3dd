// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): a plain
// replacement that lets the level script run outside Unity. Only the members that the project calls,
// and the few that the example needs to build a scene, run the frames and feed input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class GameObject {
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject() {
			transform = AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value) {
			activeSelf = value;
		}

		/// <summary>
		/// Unlike Unity, no Awake or OnEnable runs when a component is added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Component {
		public GameObject gameObject;

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component {
		public Vector3 position;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine coroutine = new Coroutine { routine = routine };
			coroutine.Next();
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName) {
			Coroutine coroutine = StartCoroutine((IEnumerator)Send(methodName));
			coroutine.owner = this;
			coroutine.name = methodName;
			return coroutine;
		}

		// Stops the coroutines of this behaviour that were started by that name.
		public void StopCoroutine(string methodName) {
			SceneManager.routines.RemoveAll(c => c.owner == this && c.name == methodName);
		}

		// Calls the message method of that name, public or not, as Unity does.
		internal object Send(string methodName) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			// Exceptions escape and end the frame, where Unity logs them and goes on with the
			// other behaviours.
			return method == null ? null : method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Coroutine {
		internal IEnumerator routine;
		internal float due;
		internal MonoBehaviour owner;
		internal string name;

		// Runs the routine up to its next yield, and waits for what it yields in game time.
		internal void Next() {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				// A null yield is due at once, so it can resume in the same frame; Unity waits a
				// frame.
				due = Time.time + (wait == null ? 0 : wait.seconds);
				SceneManager.routines.Add(this);
			}
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	// The engine's frame loop: the example calls Frame once a frame.
	public static class Engine {
		public static void Frame(float step) {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.Poll();
			List<GameObject> scene = SceneManager.objects;
			List<MonoBehaviour> behaviours = scene.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();
			foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started).ToList()) {
				behaviour.started = true;
				behaviour.Send("Start");
			}
			foreach (MonoBehaviour behaviour in behaviours) {
				// LoadScene swaps scenes at once, unlike Unity's load in the next frame; the rest
				// of the old scene's frame stops here.
				if (SceneManager.objects != scene) return;
				behaviour.Send("Update");
			}
			foreach (Coroutine coroutine in SceneManager.routines.Where(c => c.due <= Time.time).ToList()) {
				if (SceneManager.objects != scene) return;
				SceneManager.routines.Remove(coroutine);
				coroutine.Next();
			}
		}
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Mathf {
		public static float Floor(float f) {
			return (float)Math.Floor(f);
		}

		public static int FloorToInt(float f) {
			return (int)Math.Floor(f);
		}
	}

	public enum KeyCode { Escape }

	// What is held down is what the example sets in keys, buttons and axes.
	public static class Input {
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) {
			return keys.Contains(key);
		}

		static HashSet<string> held = new HashSet<string>();
		static HashSet<string> pressed = new HashSet<string>();

		// Called at the start of each frame: the buttons pressed are those held now and not the frame before.
		internal static void Poll() {
			pressed = new HashSet<string>(buttons.Except(held));
			held = new HashSet<string>(buttons);
		}

		public static bool GetButtonDown(string buttonName) {
			return pressed.Contains(buttonName);
		}

		public static float GetAxis(string axisName) {
			float value;
			// An unset axis gives 0, where Unity throws for an axis that is not set up.
			axes.TryGetValue(axisName, out value);
			return value;
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) {
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value) {
			ints[key] = value;
		}

		public static void DeleteAll() {
			ints.Clear();
		}
	}

	public class Canvas : Behaviour {
	}

	public class Animator : Behaviour {
		public string played;

		public void Play(string stateName) {
			played = stateName;
		}
	}

	public class Animation : Behaviour {
		public string played;
		public AnimationClip clip;

		public void Play(string animation) {
			played = animation;
		}
	}

	public class AnimationClip {
		public float length;
	}

	// There is no sound device: nothing plays.
	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip clip;
		public bool loop;

		public void Play() {
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
		}
	}

	public class AudioClip {
	}

	public class Light : Behaviour {
		public float intensity = 1;
	}

	public static class RenderSettings {
		public static Material skybox;
	}

	public class Material {
	}

	public class SkinnedMeshRenderer : Component {
		public Material material;
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Application {
		public static void OpenURL(string url) {
			Console.WriteLine("open url: " + url);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine("log: " + message);
		}

		public static void LogError(object message) {
			Console.WriteLine("error: " + message);
		}
	}

	public class HideInInspector : Attribute {
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public enum LoadSceneMode { Single }

	public static class SceneManager {
		// The running scene: its objects and its coroutines.
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		static Scene active;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		// Ends the running scene and starts the named one, which its listeners build.
		public static void LoadScene(string sceneName) {
			objects = new List<GameObject>();
			routines = new List<Coroutine>();
			active = new Scene { name = sceneName };
			if (sceneLoaded != null) sceneLoaded(active, LoadSceneMode.Single);
		}

		public static Scene GetActiveScene() {
			return active;
		}
	}
}
