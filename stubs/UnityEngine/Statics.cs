// Stand-in for the Unity engine (no Unity runs here): GUI, input, time, preferences, logs and the application.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum ScaleMode { ScaleToFit }

	public enum KeyCode { Escape }

	// Draws into Engine.Drawn; Button and Toggle answer the click that the host queued in Engine.click.
	public static class GUI {
		public static Matrix4x4 matrix;
		public static bool enabled = true;
		public static GUISkin skin;
		public static Color color;

		public static bool Button (Rect position, string text) {
			return Button(position, text, skin == null ? null : skin.button);
		}

		public static bool Button (Rect position, string text, GUIStyle style) {
			return Draw("Button", position, text, style);
		}

		public static bool Toggle (Rect position, bool value, string text) {
			return Draw(value ? "Toggle on" : "Toggle off", position, text, null) != value;
		}

		public static void Box (Rect position, string text) {
			Draw(skin == null ? "Box" : "Box " + skin.name, position, text, null);
		}

		public static void Label (Rect position, string text) {
			Draw("Label", position, text, null);
		}

		public static void DrawTexture (Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			Draw("DrawTexture " + image.name, position, "", null);
		}

		static bool Draw (string kind, Rect position, string text, GUIStyle style) {
			Vector3 from = matrix.MultiplyPoint(new Vector3(position.x, position.y, 0));
			Vector3 to = matrix.MultiplyPoint(new Vector3(position.x + position.width, position.y + position.height, 0));
			Engine.Drawn.Add(string.Format("{0}{1} \"{2}\" at {3:0},{4:0} to {5:0},{6:0}{7}", kind, style == null ? "" : " " + style.name, text, from.x, from.y, to.x, to.y, enabled ? "" : " (disabled)"));
			Vector3? click = Engine.click;
			return enabled && click.HasValue && click.Value.x >= from.x && click.Value.x < to.x && click.Value.y >= from.y && click.Value.y < to.y;
		}
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 480 by 800, while Unity reports the real screen size.
		/// </summary>
		public static int width = 480, height = 800;
	}

	public static class Input {
		public static Vector3 acceleration;
		public static int touchCount;

		public static bool GetKey (string name) {
			return Engine.Keys.Contains(name);
		}

		public static bool GetKeyDown (string name) {
			return Engine.KeysDown.Contains(name);
		}

		public static bool GetKeyDown (KeyCode key) {
			return GetKeyDown(key.ToString().ToLower());
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Kept in memory only, so values are lost when the process ends, unlike Unity, which saves
		/// them between runs.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt (string key) {
			object value;
			return values.TryGetValue(key, out value) ? (int)value : 0;
		}

		public static void SetInt (string key, int value) {
			values[key] = value;
		}

		public static string GetString (string key) {
			object value;
			return values.TryGetValue(key, out value) ? (string)value : "";
		}

		public static void SetString (string key, string value) {
			values[key] = value;
		}

		public static void DeleteAll () {
			values.Clear();
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Engine.Log.Add("log: " + message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static int Range (int min, int max) {
			return random.Next(min, max);
		}
	}

	public static class Physics {
		// Nothing is cast against: the one caller does nothing with a hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) {
			hitInfo = new RaycastHit();
			return false;
		}
	}

	public static class Application {
		public static void Quit () {
			Engine.Log.Add("quit");
			Engine.quit = true;
		}

		/// <summary>
		/// Only logs the name; Unity would load that scene.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.Log.Add("load level " + name);
		}

		public static void OpenURL (string url) {
			Engine.Log.Add("open " + url);
		}
	}
}
