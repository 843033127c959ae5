// Stand-in for the Unity engine (no Unity runs here): objects, components and their plain behaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object exists) {
			return exists != null && !exists.destroyed;
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.SetActive(source.activeSelf);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (Component component in source.components)
				clone.Add((Component)component.MemberwiseClone());
			return clone;
		}

		public static void Destroy (Object obj, float t) {
			Engine.timers.Add(new Engine.Timer { owner = obj, at = Engine.time + t });
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			Engine.Objects.Add(this);
		}

		/// <summary>
		/// Only the flag changes here; Unity would also call OnEnable or OnDisable on the
		/// components.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public Component AddComponent (string className) {
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(className)).First(found => found != null);
			return Add((Component)Activator.CreateInstance(type));
		}

		public T AddComponent<T> () where T : Component, new() {
			return (T)Add(new T());
		}

		internal Component Add (Component component) {
			component.gameObject = this;
			component.started = false;
			components.Add(component);
			Engine.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find (string name) {
			return Engine.Objects.Find(found => found.activeSelf && found.name == name);
		}

		public void SendMessage (string methodName, params object[] parameters) {
			foreach (Component component in components.ToList())
				Engine.Call(component, methodName, parameters);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool started;

		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		public Component GetComponent (string type) {
			return gameObject.components.Find(component => component.GetType().Name == type);
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) {
			Engine.Log.Add("print: " + message);
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.timers.Add(new Engine.Timer { owner = this, name = methodName, at = Engine.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Engine.timers.RemoveAll(timer => timer.owner == this && timer.name == methodName);
		}

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume(new Engine.Timer { owner = this, routine = routine });
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Translate (float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public Vector3 InverseTransformPoint (Vector3 point) {
			return rotation.inverse * (point - position);
		}

		public void LookAt (Transform target) {
			Vector3 direction = target.position - position;
			double yaw = Math.Atan2(direction.x, direction.z), pitch = -Math.Atan2(direction.y, Math.Sqrt(direction.x * direction.x + direction.z * direction.z));
			rotation = Quaternion.Euler((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
		}
	}

	// A box of the given size, centred on its transform.
	public class Collider : Component {
		public Vector3 size;
		public bool isTrigger;

		/// <summary>
		/// The boxes stay axis-aligned and ignore rotation, while a Unity BoxCollider turns with
		/// its transform.
		/// </summary>
		internal bool Overlaps (Collider other) {
			Vector3 gap = transform.position - other.transform.position, reach = (size + other.size) * 0.5f;
			return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
		}
	}

	// The ground is the plane y = 0.
	public class WheelCollider : Collider {
		public float radius, suspensionDistance;

		public bool GetGroundHit (out WheelHit hit) {
			Vector3 position = transform.position;
			hit = new WheelHit { point = new Vector3(position.x, 0, position.z) };
			return position.y <= radius + suspensionDistance;
		}
	}

	public struct WheelHit {
		public Vector3 point;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Rigidbody : Component {
		public Vector3 force, torque;

		/// <summary>
		/// The sums are only stored. Engine.Step never reads them, so nothing moves, while Unity's
		/// physics would push and turn the body.
		/// </summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position) {
			this.force += force;
			torque += Vector3.Cross(position - transform.position, force);
		}
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public class Texture : Object {
		public Texture (string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;

		public void Play () {
			Engine.Log.Add("play " + clip.name + " at volume " + volume);
		}

		public void PlayOneShot (AudioClip clip) {
			Engine.Log.Add("play once " + clip.name + " at volume " + volume);
		}
	}

	public class GUIStyle {
		public string name;
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle { name = "button" };
		public GUIStyle[] customStyles = new GUIStyle[0];

		public GUIStyle GetStyle (string styleName) {
			return Array.Find(customStyles, style => style.name == styleName);
		}
	}

	public class AddComponentMenuAttribute : Attribute {
		public AddComponentMenuAttribute (string menuName) {
		}
	}
}
