// Stand-in for the Unity engine (no Unity runs here): the scene and its frames of 0.02 s, in Unity's order, for the host to run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		internal class Timer {
			internal Object owner;
			internal string name;
			internal double at;
			internal float rate;
			internal IEnumerator routine;
		}

		public static List<GameObject> Objects = new List<GameObject>();
		public static List<string> Log = new List<string>();
		public static List<string> Drawn = new List<string>();
		public static HashSet<string> Keys = new HashSet<string>(), KeysDown = new HashSet<string>();
		public static Vector3? click;
		public static bool quit;
		internal static double time;
		internal static List<Timer> timers = new List<Timer>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Clear () {
			Objects.Clear();
			Log.Clear();
			Drawn.Clear();
			Keys.Clear();
			KeysDown.Clear();
			click = null;
			quit = false;
			time = 0;
			timers.Clear();
			touching.Clear();
			Time.timeScale = 1;
			Input.acceleration = Vector3.zero;
			Input.touchCount = 0;
		}

		public static void Step () {
			// Every frame lasts 0.02 s of game time here, while Unity's deltaTime follows the real
			// frame length.
			Time.deltaTime = 0.02f * Time.timeScale;
			time += 0.02 * Time.timeScale;
			foreach (Component component in Live().Where(component => !component.started)) {
				component.started = true;
				Call(component, "Start");
			}
			// FixedUpdate runs once per frame here, and not at all while timeScale is 0. Unity
			// runs it on its own fixed timestep, zero or several times per frame.
			if (Time.timeScale > 0) {
				Send("FixedUpdate");
				Touch();
			}
			Send("Update");
			RunTimers();
			Send("LateUpdate");
			Drawn.Clear();
			// OnGUI is called once per frame here. Unity calls it once per GUI event, several
			// times a frame.
			Send("OnGUI");
			click = null;
			KeysDown.Clear();
		}

		public static void Run (float seconds) {
			for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
				Step();
		}

		static List<Component> Live () {
			return Objects.Where(found => found.activeSelf).SelectMany(found => found.components).ToList();
		}

		static void Send (string method) {
			foreach (Component component in Live())
				if (component.started && component.gameObject.activeSelf) {
					if (method == "OnGUI") {
						GUI.skin = null;
						GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
					}
					Call(component, method);
				}
		}

		internal static void Call (Component component, string method, params object[] parameters) {
			(Type, string) key = (component.GetType(), method);
			MethodInfo found;
			if (!methods.TryGetValue(key, out found))
				methods[key] = found = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null)
				found.Invoke(component, parameters);
		}

		// A trigger overlap that begins between two boxes, one with a Rigidbody, is sent to both objects.
		static void Touch () {
			List<Collider> colliders = Live().OfType<Collider>().Where(collider => !(collider is WheelCollider)).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !(a.rigidbody || b.rigidbody) || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					a.gameObject.SendMessage("OnTriggerEnter", b);
					b.gameObject.SendMessage("OnTriggerEnter", a);
				}
			touching = now;
		}

		static void RunTimers () {
			foreach (Timer timer in timers.ToList())
				while (timers.Contains(timer) && timer.at <= time + 1e-3) {
					Component owner = timer.owner as Component;
					if (timer.name == null && timer.routine == null) {
						timer.owner.destroyed = true;
						Objects.Remove(timer.owner as GameObject);
						timers.Remove(timer);
					} else if (owner.gameObject.destroyed)
						timers.Remove(timer);
					else if (!owner.gameObject.activeSelf)
						break;
					else if (timer.routine != null) {
						timers.Remove(timer);
						Resume(timer);
					} else {
						timer.at += timer.rate;
						Call(owner, timer.name);
					}
				}
		}

		internal static void Resume (Timer timer) {
			if (!timer.routine.MoveNext())
				return;
			WaitForSeconds wait = timer.routine.Current as WaitForSeconds;
			timer.at = time + (wait == null ? 0.01 : wait.seconds);
			timers.Add(timer);
		}
	}
}
