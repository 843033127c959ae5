// Stand-in for the SwipeControl plug-in: the value that ExamplePrevNext steps, and a GUI matrix centred on the screen.
using UnityEngine;

public class SwipeControl : MonoBehaviour {
	public int currentValue;
	public int maxValue;

	public Matrix4x4 matrix {
		get { return Matrix4x4.TRS(new Vector3(Screen.width / 2, Screen.height / 2, 0), Quaternion.identity, new Vector3(1, 1, 1)); }
	}
}
