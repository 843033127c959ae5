/*
 * Stops game time while the static paused flag is set, and draws a Resume button that clears it.
 */
using UnityEngine;

public class PauseController_Script : MonoBehaviour {
	public static bool paused;
	private float originalWidth = 480.0f;
	private float originalHeight = 800.0f;
	private Vector3 scale;

	void Start () {
		paused = false;
	}

	void Update () {
		Time.timeScale = paused ? 0 : 1;
	}

	void OnGUI () {
		// GUI coordinates assume a 480 by 800 screen and are stretched to fit.
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		Matrix4x4 svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		if (paused && GUI.Button(new Rect(140, 360, 200, 80), "Resume"))
			paused = false;
		GUI.matrix = svMat;
	}
}
