/*
 * When the player passes through this trigger during play, shows a bonus texture that rises up the
 * screen and plays an overtake sound the first time. Update moves the texture, and OnGUI draws it
 * in a 480 by 800 reference layout.
 */
using UnityEngine;

public class BonusCollider : MonoBehaviour {
		private float originalWidth = 480.0f;
  		private float originalHeight = 800.0f;
    	private Vector3 scale;
	public bool isTenValueInc = false;
		public Texture TenTexture;
		public float TenWidth =119;
		public float TenHeight =50;
		public float TenX = 120;
		public float TenY = 200;
		
	public StartUpSoundController_Script startUpSoundController;
	public bool ispauseMusic;
	public AudioClip overtakeSound;
	
			void Start () {
				ispauseMusic = false;
			}
			
			void OnGUI(){
			// Scales the reference layout to the screen; a 960 by 1600 screen gives a scale of 2
			// on each axis.
			scale.x = Screen.width / originalWidth;
        	scale.y = Screen.height / originalHeight;
        	scale.z = 1;
       	 Matrix4x4 svMat = GUI.matrix;
       	 GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);	
			
			if(isTenValueInc){
			GUI.DrawTexture( new Rect (TenX,150+TenY,TenWidth,TenHeight),TenTexture,ScaleMode.ScaleToFit,true, 1.5f);
			}
       		 GUI.matrix = svMat;	
			}
	
	
	// Update is called once per frame
	void Update ()
	{
		if(isTenValueInc)
		{
			// Starting from TenY 200 and rising at 200 per second, the texture reaches 150 after
			// 0.25 seconds and is then hidden.
			if(TenY > 150)
			{
				TenY -= Time.deltaTime * 200;	
			}
			else
			{
				isTenValueInc = false;
				TenX = 119;
				TenY = 50;
			}				
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "Player" && !CubeRace.IsGameOver)
		{
			
			isTenValueInc = true;
		if(!ispauseMusic)
			{
				ispauseMusic = true;
				audio.PlayOneShot(overtakeSound);
			}
				print("Bonus calling");
		}
		
	}
	
	void OnTriggerStay(Collider other){		
		
	}
	
	void OnTriggerExit(Collider other){
		
	}
}
