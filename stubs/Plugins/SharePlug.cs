// Stand-in for the share plug-in: no phone share sheet here, the request is only logged.
using UnityEngine;

public class SharePlug : MonoBehaviour {
	void CallSharePlug () {
		Debug.Log("share sheet opened");
	}
}
