/*
 * Rotates this object about z to the static angle each frame.
 */
using UnityEngine;

public class Neddle_Rotate : MonoBehaviour {
	public static float angle;

	void Start () {
		angle = 0;
	}

	void Update () {
		transform.rotation = Quaternion.Euler(0, 0, angle);
	}
}
