/*
 * Runs the main menu. On start it plays the menu music, creates an object carrying the
 * interstitial component and writes the "sound" preference if it is absent. Each GUI pass draws
 * the buttons in a 480x800 layout that is scaled to the real screen. When the play button sets the
 * static sceneChange flag, the same pass covers the menu with the loading skin before the next
 * scene is shown.
 */
using UnityEngine;

[System.Serializable]
public class MenuScene : MonoBehaviour
{
	public static bool AllowAdd = false;
		
		public StartUpSoundController_Script startUpSoundController;

		private float originalWidth = 480f, originalHeight = 800f;
		Vector3 scale ;		
		public GUISkin mySkin ;
		public GUISkin LoadingSkin ;
		public AudioClip clickSoundClip ;
		public AudioSource clickSound ;
		public bool click = false ;
		public static bool isPlayingBtn = false;
		public static int sceneChange = 0;
		public static bool RateUs = false ;
		
		public AudioClip bgMusic_MenuClip;
		
		void Start ()
		{ 
			// Clears a loading flag that a static field keeps across scene loads, so the loading
			// cover is not drawn over the menu when it is shown again.
			if (sceneChange == 1)
				sceneChange = 0;
				
			RateUs = false;
			
			audio.clip = bgMusic_MenuClip;
			audio.Play();
			
			GameObject myGameObject = new GameObject("Admob"); 
			myGameObject.AddComponent("AdmobInterstitial");
			
			// GetInt returns 0 for a missing key, so this branch runs only until the key has been
			// written once.
			if ( PlayerPrefs.GetInt( "sound" ) == 0)
			{
				PlayerPrefs.SetInt("sound" , 1);
				print("First time Call");
			}
			

		}

		void  Update ()
		{
			if (Input.GetKeyDown ("escape")) 
				Application.Quit();
		}

		void OnGUI ()
		{
			// On a 1080x1920 screen the scale is 2.25 by 2.4, so the play button's x of 209 is
			// drawn at about 470 pixels.
			scale.x = Screen.width/originalWidth; // calculate hor scale
			scale.y = Screen.height/originalHeight; // calculate vert scale
			scale.z = 1;
			Matrix4x4 svMat = GUI.matrix; // save current matrix
			// substitute matrix - only scale is altered from standard
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

		    

			GUI.skin = mySkin ;
			
			// Make a background box
			GUI.Box(new Rect(0, 0,originalWidth,originalHeight), string.Empty);
			
			// While RateUs is true, only the background and any loading cover are drawn.
			if(!RateUs)
			{
			// Make the play button. If it is pressed, the selection scene is loaded
			if (GUI.Button (new Rect (209, 550, 271, 74), string.Empty)) 
			{

			sceneChange = 1 ;


				audio.PlayOneShot(clickSoundClip);
				Application.LoadLevel ("Select_Scene");
				
			}
			
			
			if (GUI.Button (new Rect (30,originalHeight-165, 83, 78), string.Empty, GUI.skin.GetStyle("HighScore"))) 
			{
				audio.PlayOneShot(clickSoundClip);
				Application.LoadLevel ("HighScore");
			}
			
			
			if (GUI.Button (new Rect (256, originalHeight-165, 83, 78), string.Empty,GUI.skin.GetStyle("Rate")))
			{
				audio.PlayOneShot(clickSoundClip);
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.ixdafen.speed.bike.traffic.rider");
			}
			
			
			if (GUI.Button (new Rect (369, originalHeight-155, 83, 63), string.Empty ,GUI.skin.GetStyle("MoreGame")))
			{
				audio.PlayOneShot(clickSoundClip);
				Application.OpenURL("https://play.google.com/store/search?q=ixdafen");
			}
			
			if (GUI.Button (new Rect (31, originalHeight-255, 83, 83), string.Empty ,GUI.skin.GetStyle("Share")))
			{ 
			    
			    Debug.Log("I am share button");
				audio.PlayOneShot(clickSoundClip);
				
				GameObject.Find("Share").SendMessage("CallSharePlug");
			}
			
			
			// Toggle returns its state on every frame. The inner checks change clickSound's volume
			// only on the frame the state flips, and the on state mutes it.
			if (GUI.Toggle(new Rect(143, originalHeight-170, 83, 83),isPlayingBtn,string.Empty))
				{
					if (!isPlayingBtn)
					{
						isPlayingBtn = true;	
						clickSound.volume = 0;
					}
					
				}
				else
				{
					
					if (isPlayingBtn)
					{
						isPlayingBtn = false;
						clickSound.volume = 1;
					}
						
				}
			
			}
			

			if ( sceneChange == 1)
			{
				GUI.skin = LoadingSkin ;
				GUI.Box(new Rect(0, 0,originalWidth,originalHeight), string.Empty);
			}
			// Restoring the saved matrix keeps this scaling from affecting other GUI drawing.
			GUI.matrix = svMat; // restore matrix
		}
}
