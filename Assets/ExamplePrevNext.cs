/*
 * Draws Previous and Next buttons in the swipe control's GUI space that step its currentValue,
 * disabling each at its limit so clicks keep it within 0 to maxValue.
 */
using UnityEngine;

public class ExamplePrevNext : MonoBehaviour {

	public SwipeControl swipeCtrl;
	
	void Awake() {
		if(!swipeCtrl)
			swipeCtrl = (SwipeControl)GetComponent("SwipeControl");
		
	}
	
	void OnGUI(){
		
		GUI.matrix = swipeCtrl.matrix;
		
		if(swipeCtrl.currentValue == 0)
			GUI.enabled = false;
		
		if (GUI.Button (new Rect (-150, 95, 80, 30), "Previous")) {
			swipeCtrl.currentValue-=1;				
		}
		
		GUI.enabled = true;
		
		if(swipeCtrl.currentValue == swipeCtrl.maxValue)
			GUI.enabled = false;
		
		if (GUI.Button (new Rect (70, 95, 80, 30), "Next")) {
			swipeCtrl.currentValue+=1;				
		}	
		
		GUI.enabled = true;
	}
}
