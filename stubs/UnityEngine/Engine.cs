// Stand-in for the Unity engine (not its code): the player loop, time, input, settings, loading.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public static class Engine {
		internal static readonly List<GameObject> objects = new();
		internal static readonly List<(Object target, float due)> timed = new();
		static readonly HashSet<MonoBehaviour> started = new();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float since, float until)> coroutines = new();
		static HashSet<(Collider, Collider)> touching = new();

		public static void Reset() {
			objects.Clear();
			timed.Clear();
			started.Clear();
			coroutines.Clear();
			touching.Clear();
			Time.time = 0;
			Input.axes.Clear();
			Screen.width = 800;
			PlayerPrefs.DeleteAll();
			Application.loadedLevel = 0;
			Application.quit = false;
		}

		// One frame: Start before a script's first Update, trigger entries, Update, coroutines,
		// then the Destroys that fall due.
		public static void Frame() {
			Time.time += Time.deltaTime;
			Input.Latch();
			Run(true);
			Touch();
			Run(false);
			foreach (var c in coroutines.ToList()) {
				if (!c.owner.gameObject)
					coroutines.Remove(c);
				else if (Time.time > c.since && Time.time >= c.until) {
					coroutines.Remove(c);
					Resume(c.owner, c.routine);
				}
			}
			foreach (var d in timed.Where(d => Time.time >= d.due).ToList()) {
				timed.Remove(d);
				d.target.Kill();
			}
		}

		// Calls Start on the scripts not started yet, or Update on the started ones.
		static void Run(bool starting) {
			foreach (MonoBehaviour m in Live<MonoBehaviour>())
				if (m.enabled && m.gameObject.live && started.Contains(m) != starting) {
					started.Add(m);
					m.Call(starting ? "Start" : "Update");
				}
		}

		internal static List<T> Live<T>() { return objects.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).ToList(); }

		internal static void Resume(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				coroutines.Add((owner, routine, Time.time, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		// OnTriggerEnter goes to both objects when two colliders, one a trigger, start to overlap.
		static void Touch() {
			List<Collider> all = Live<Collider>();
			HashSet<(Collider, Collider)> now = new();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if ((all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j]))
						now.Add((all[i], all[j]));
			foreach (var (a, b) in now.Except(touching).ToList()) {
				a.gameObject.SendMessage("OnTriggerEnter", b);
				b.gameObject.SendMessage("OnTriggerEnter", a);
			}
			touching = now;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		// A power of two, so that sums of steps stay exact.
		public const float deltaTime = 1f / 64;
		public static float time { get; internal set; }
	}

	public static class Input {
		public static Vector3 mousePosition;
		// Axis values that the host sets.
		public static readonly Dictionary<string, float> axes = new();
		static bool pressed, down;

		// The host presses the left button; GetMouseButtonDown(0) is true for the next frame.
		public static void PressMouse() { pressed = true; }

		internal static void Latch() {
			down = pressed;
			pressed = false;
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }

		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public static class PlayerPrefs {
		static readonly Dictionary<string, object> values = new();

		public static string GetString(string key) { return values.GetValueOrDefault(key) as string ?? ""; }

		public static void SetString(string key, string value) { values[key] = value; }

		public static float GetFloat(string key) { return values.GetValueOrDefault(key) is float f ? f : 0; }

		public static void SetFloat(string key, float value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		// Set by Quit: the host stops running frames.
		public static bool quit { get; internal set; }

		// Destroys every object not kept by DontDestroyOnLoad; the host builds the scene.
		public static void LoadLevel(int index) {
			foreach (GameObject o in Engine.objects.Where(o => o.transform.parent == null && !o.kept).ToList())
				o.Kill();
			loadedLevel = index;
		}

		public static AsyncOperation LoadLevelAsync(int index) {
			LoadLevel(index);
			return new AsyncOperation();
		}

		public static void Quit() { quit = true; }
	}

	// LoadLevelAsync loads at once, so the operation is done when it is handed out.
	public class AsyncOperation {
		public bool isDone { get { return true; } }
	}

	public static class Random {
		static readonly System.Random source = new();

		// The upper bound is left out.
		public static int Range(int min, int max) { return source.Next(min, max); }
	}
}
