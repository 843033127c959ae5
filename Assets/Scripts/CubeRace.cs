/*
 * Runs the player's race: moving forward and sideways, scoring on a timer, setting speed, music
 * and nitro from the score band and touch input, spawning enemy cars in three lanes, and drawing
 * the HUD. Start resets state, schedules the repeating timers and starts the countdown coroutine.
 * Scoring, spawning and movement all wait on GameStrat, which OnGUI sets once the countdown ends.
 * The static score and IsGameOver are shared with other scripts, which read the score and end the
 * game.
 */
using UnityEngine;
using System.Collections;

public class CubeRace : MonoBehaviour {
	public float speed = 150;
	public RaycastHit hit;
	public static bool attractCoins = false;
	public float AcerometerSpeed = 60.0f;
	public Vector3 dir = Vector3.zero;
	 private float originalWidth = 480.0f;
  	private float originalHeight = 800.0f;
    private Vector3 scale;
	public bool GameStrat;
	public GUISkin skin ;
	public GameObject[] car;
	public GameObject Enemy1;
	public GameObject Enemy2;
	public GameObject Enemy3;
	public GameObject Enemy4;
	public GameObject Enemy5;
	public GameObject Enemy6;
	public Vector3 carPos;
	public GameObject[] SpawnCars;
	public GameObject CurrentCar;
	public int index;
	/// <summary>
	/// This is static so that collision and high-score code can read it without a reference.
	/// </summary>
	public static int score = 0;
	public int addscore = 1;
	
	/// <summary>
	/// Set by CollisionWithEnemy on a crash; it hides the speed banner and stops bonus pickups.
	/// </summary>
	public static bool IsGameOver = false;
	public bool IncreaseSpeed;
	public bool DecreaseSpeed;
	public int meterSpeed = 0;
	public bool FirstMeterReading;
	public bool EnemyAgainInstantiate1;
	public bool EnemyAgainInstantiate2;
	public bool EnemyAgainInstantiate3;
	string countdown = "";
    bool showCountdown = false;
	/// <summary>
	/// These mark which background clip is playing, so a clip is started once on switching rather
	/// than restarted each step.
	/// </summary>
	public bool iSBgPlaying ;
	public bool iSBgPlaying2 ;
	public StartUpSoundController_Script startUpSoundController;
	
	public bool speedup = false;
	public bool isspeedValueInc = false;
		public Texture Texture;
		public float Width = 300;
		public float Height = 250;
		public float X = 120;
		public float Y = 200;
	
	public  AudioClip bgMusic_MainMenuClip ;
	public  AudioClip bgMusic_MenuClip ;
	public  AudioClip bgMusic_GamePlayClip ;
	public  AudioClip buttonSound_Clip ;
	public  AudioClip overtack_Clip ;
	public  AudioClip buttonCollide_Clip ;
	
	public GameObject nitro;
	

		public AudioSource bgMusic;
	
	/// <summary>
	/// Resets the static score, since statics keep their values across scene reloads.
	/// </summary>
	void Start () 
	{
		score = 0;
		meterSpeed = 0;
		IncreaseSpeed = false;
		DecreaseSpeed = false;
		FirstMeterReading = false;
		EnemyAgainInstantiate1 = false;
		EnemyAgainInstantiate2 = false;
		EnemyAgainInstantiate3 = false;
		iSBgPlaying = false;
		iSBgPlaying2 = false;
		speedup = false;
		
		// After 1 second, EachSecond runs every 0.05 seconds, which is about 20 points a second
		// with addscore 1, so score 200 arrives about 10 seconds into play.
		InvokeRepeating("EachSecond", 1, 0.05f);
        // The initial lane intervals are 4, 3.5 and 3 seconds; later score bands reschedule these.
        InvokeRepeating("InstantiateLeftCars", 2, 4);
        InvokeRepeating("InstantiateCenterCars", 2, 3.5f);
        InvokeRepeating("InstantiateRightCars", 2, 3);
			
				StartCoroutine(getReady());
	}
	
	   public virtual void EachSecond() {
        // Adds nothing until the countdown has started the game.
        if (GameStrat)
            score += addscore;
    }
	

    /// <summary>
    /// This is the physics-step driver; only the Escape check runs before the countdown ends.
    /// </summary>
    void FixedUpdate () 
	{
		
		
		if (GameStrat)
		{
			
				// The speed banner rises from Y 200 to -200 at 200 per second, taking two seconds,
				// then resets for the next band.
				if(isspeedValueInc)
				{
					if(Y > -200)
					{
						Y -= Time.deltaTime * 200;	
					}
					else
					{
						isspeedValueInc = false;
						X = 120;
						Y = 200;
						
					}	
				}
			
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
		float move = AcerometerSpeed * Time.deltaTime;
		// The arrow keys steer sideways at AcerometerSpeed units per second.
		if(Input.GetKey("left"))
		{
		transform.Translate( -move,0,0);
		}
		if(Input.GetKey("right"))
		{
		transform.Translate(move,0,0);
		}
		
		
		
		// Runs until meterSpeed reaches 60, one unit per physics step, with the needle angle
		// capped at 20.
		if(!FirstMeterReading)
		{
			if(Neddle_Rotate.angle < 20)
				Neddle_Rotate.angle += 1;
				
				if(meterSpeed < 60)
				meterSpeed++;
				else
				FirstMeterReading = true;
		}
		
		
		// Only the x tilt is used; for example, tilt 0.5, deltaTime 0.02 and AcerometerSpeed 60
		// move the player 0.6 units right.
		dir.x = Input.acceleration.x;
		
        // Normalizing keeps a hard shake from moving the player farther than full tilt.
        if (dir.sqrMagnitude > 1)
        {
            dir.Normalize();
        }
 
        dir *= Time.deltaTime;
 
        transform.Translate(dir * AcerometerSpeed);
		
		
		// In each band, touching the screen boosts speed with nitro and the menu clip, and
		// releasing drops to cruise speed; the boost and cruise speeds are 150 and 100, 200 and
		// 120, 230 and 150, 280 and 180, then 320 and 200.
		if(score >= 0 && score <= 200 )
		{
		if( Input.touchCount > 0)
		{
			if(!iSBgPlaying2)
		{
			iSBgPlaying2 = true;
			iSBgPlaying = false;
			
			audio.clip = bgMusic_MenuClip;
			audio.Play();
		}
			speed = 150;
			nitro.SetActive(true);
			IncreaseSpeed = true;
			DecreaseSpeed = false;
		}
		else
		{
		if(!iSBgPlaying)
		{
			iSBgPlaying = true;
			iSBgPlaying2 = false;
			
			audio.clip = bgMusic_GamePlayClip;
			audio.Play();
		}
			speed = 100;
			
			nitro.SetActive(false);
			IncreaseSpeed = false;
			DecreaseSpeed = true;
		}
		}
		
		
		else if(score > 200 && score <= 1000)
		{
		
		if( Input.touchCount > 0)
             {
				 	if(!iSBgPlaying2)
		{
			iSBgPlaying2 = true;
			iSBgPlaying = false;
			
			audio.clip = bgMusic_MenuClip;
			audio.Play();
		}
				 speed = 200;
				 nitro.SetActive(true);
				 IncreaseSpeed = true;
				 DecreaseSpeed = false;
             }
		else
		{
			if(!iSBgPlaying)
		{
			iSBgPlaying = true;
			iSBgPlaying2 = false;
			
			audio.clip = bgMusic_GamePlayClip;
			audio.Play();
		}
			speed = 120;
			
			nitro.SetActive(false);
			IncreaseSpeed = false;
			DecreaseSpeed = true;
		}
		
		// This is an exact match, so the banner shows only if a physics step runs while score
		// holds 202.
		if(score == 202 && !isspeedValueInc)
					isspeedValueInc = true;
		}
		
		else if(score > 1000 && score <= 3000)
		{
			
		if( Input.touchCount > 0)
             {
				 	if(!iSBgPlaying2)
		{
			iSBgPlaying2 = true;
			iSBgPlaying = false;
			
			audio.clip = bgMusic_MenuClip;
			audio.Play();
		}
				speed = 230;
				
				nitro.SetActive(true);
				IncreaseSpeed = true;
				DecreaseSpeed = false;
             }
		else
		{
			if(!iSBgPlaying)
		{
			iSBgPlaying = true;
			iSBgPlaying2 = false;
			
			audio.clip = bgMusic_GamePlayClip;
			audio.Play();
		}
			
			speed = 150;
			
			nitro.SetActive(false);
			IncreaseSpeed = false;
			DecreaseSpeed = true;
		}
			
			if(score == 1002 && !isspeedValueInc)
					isspeedValueInc = true;
					
			// The flag makes this reschedule happen once per band; repeating it each step would
			// keep restarting the 1 second delay, and no car would spawn.
			if(!EnemyAgainInstantiate1)
			{
				CancelInvoke("InstantiateLeftCars");
            	CancelInvoke("InstantiateRightCars");
				
				InvokeRepeating("InstantiateLeftCars", 1,3);
            	InvokeRepeating("InstantiateRightCars", 1,2.5f);
				EnemyAgainInstantiate1 = true;
				
			}
		}
			
		else if(score > 3000 && score <= 4000)
		{
			
		if( Input.touchCount > 0)
             {
				 	if(!iSBgPlaying2)
		{
			iSBgPlaying2 = true;
			iSBgPlaying = false;
			
			audio.clip = bgMusic_MenuClip;
			audio.Play();
		}
				speed = 280;
				
				nitro.SetActive(true);
				IncreaseSpeed = true;
				DecreaseSpeed = false;
             }
		else
		{
			if(!iSBgPlaying )
		{
			iSBgPlaying = true;
			iSBgPlaying2 = false;
			
			audio.clip = bgMusic_GamePlayClip;
			audio.Play();
		}
			
			speed = 180;
			
			nitro.SetActive(false);
			IncreaseSpeed = false;
			DecreaseSpeed = true;
		}
			
			if(score == 3002 && !isspeedValueInc)
					isspeedValueInc = true;
			
			// This is the second speed-up of all three lanes, to 2, 2.5 and 1.5 seconds.
			if(!EnemyAgainInstantiate2)
			{
				CancelInvoke("InstantiateLeftCars");
            	CancelInvoke("InstantiateCenterCars");
            	CancelInvoke("InstantiateRightCars");
				
				InvokeRepeating("InstantiateLeftCars", 1,2);
            	InvokeRepeating("InstantiateCenterCars", 1,2.5f);
            	InvokeRepeating("InstantiateRightCars", 1,1.5f);
				
				EnemyAgainInstantiate2 = true;
				
			}
		}
			
		else if (score > 4000)
		{
			
		if( Input.touchCount > 0)
             {
				 	if(!iSBgPlaying2)
		{
			iSBgPlaying2 = true;
			iSBgPlaying = false;
			
			audio.clip = bgMusic_MenuClip;
			audio.Play();
		}
				speed = 320;
				
				nitro.SetActive(true);
				IncreaseSpeed = true;
				DecreaseSpeed = false;
				
             }
		else
		{
			if(!iSBgPlaying)
		{
			iSBgPlaying = true;
			iSBgPlaying2 = false;
			
			audio.clip = bgMusic_GamePlayClip;
			audio.Play();
		}
			speed = 200;
			
			nitro.SetActive(false);
			IncreaseSpeed = false;
			DecreaseSpeed = true;
		}
			
			if(score == 4002 && !isspeedValueInc)
					isspeedValueInc = true;
			
			// The final lane intervals are 1, 2.5 and 0.5 seconds.
			if (!EnemyAgainInstantiate3)
			{
				CancelInvoke("InstantiateLeftCars");
            	CancelInvoke("InstantiateCenterCars");
            	CancelInvoke("InstantiateRightCars");
				
				InvokeRepeating("InstantiateLeftCars", 1, 1);
            	InvokeRepeating("InstantiateCenterCars", 1,2.5f);
            	InvokeRepeating("InstantiateRightCars", 1, 0.5f);
				
				EnemyAgainInstantiate3 = true;
				
			}
		}
	
			
			// Moves the gauge a step toward the current speed on each physics step.
			NeddleRotation();
		
		
		Vector3 fwd=transform.forward*60;
		RaycastHit hit;
		Debug.DrawRay(new Vector3(transform.position.x - 15, transform.position.y+0.6f,transform.position.z),fwd,Color.green);
		// The ray starts 15 units left and 0.6 up, and reaches 40 units ahead.
		if(Physics.Raycast(new Vector3(transform.position.x - 15, transform.position.y+0.6f,transform.position.z),fwd,out hit,40)&&hit.collider.gameObject.name =="Bonus" )
		{
		}
		
		}
		
		// Checked outside the GameStrat block, so Escape pauses during the countdown too.
		if (Input.GetKeyDown(KeyCode.Escape))
        {
            PauseController_Script.paused = true;
			audio.PlayOneShot(buttonSound_Clip);
        }
			
	} 
	
	void OnGUI()
	{
		// The layout is drawn for 480 by 800 and scaled to the screen.
		scale.x = Screen.width / originalWidth;
        scale.y = Screen.height / originalHeight;
        scale.z = 1;
       Matrix4x4 svMat = GUI.matrix;
       GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		
		
		GUI.skin = skin;
		
		GUI.skin.button.fontSize = 30;
		// The bottom HUD bar shows the score on the left and the meter reading on the right.
		GUI.Box(new Rect(0, originalHeight - 160, originalWidth, 83), "");
		GUI.Label(new Rect(10, originalHeight - 110,300,100), score.ToString());
		GUI.Label(new Rect(originalWidth - 68, originalHeight - 110,300,100), meterSpeed.ToString());
		
		if (showCountdown)
		{
			GUI.color = Color.red;
		    GUI.Button(new Rect(originalWidth / 2 - 130, 90, 300, 275), "GET READY");
			GUI.color = Color.white;
		    GUI.Button(new Rect(originalWidth / 2 - 130, 190, 280, 140), countdown);
		}
		
		else
		{
		// The first GUI pass after the countdown starts play and activates the six enemies;
		// GameStrat is only ever set true, here.
		if(!GameStrat)
		{
	        GameStrat = true;
			Enemy1.SetActive(true);
			Enemy2.SetActive(true);
			Enemy3.SetActive(true);
			Enemy4.SetActive(true);
			Enemy5.SetActive(true);
			Enemy6.SetActive(true);
		}
		
		// Drawn at Y + 150, so the banner moves as FixedUpdate lowers Y.
		if(isspeedValueInc && !IsGameOver)
			GUI.DrawTexture( new Rect (X,150+Y,Width,Height),Texture,ScaleMode.ScaleToFit,true, 3f);
		}
		
			GUI.matrix = svMat;
			
		
	}
	
	    public virtual void InstantiateLeftCars() {
        if (GameStrat)
        {
            // Random.Range with ints excludes the upper bound, so any prefab can be picked;
            // SpawnCars must not be empty.
            index = Random.Range(0, SpawnCars.Length);
            CurrentCar = SpawnCars[index];
		 	// The left lane is at x -63, 300 units ahead of the player; each car is destroyed
		 	// after 12 seconds.
		 	carPos = new Vector3 (-63, 4, this.transform.position.z + 300);
            Destroy(Object.Instantiate(CurrentCar, carPos, CurrentCar.transform.rotation), 12);
        }
    }
	
    public virtual void InstantiateCenterCars() {
        if (GameStrat)
        {
            index = Random.Range(0, SpawnCars.Length);
            CurrentCar = SpawnCars[index];
		 	// This is the center lane, at x -44.744.
		 	carPos = new Vector3 (-44.744f, 4, this.transform.position.z + 300);
            Destroy(Object.Instantiate(CurrentCar, carPos, CurrentCar.transform.rotation), 12);
        }
    }
	
    public virtual void InstantiateRightCars() {
        if (GameStrat)
        {


            index = Random.Range(0, SpawnCars.Length);
            CurrentCar = SpawnCars[index];
		 	// This is the right lane, at x -26.744, 18 units right of center.
		 	carPos = new Vector3 (-26.744f, 4, this.transform.position.z + 300);
            Destroy(Object.Instantiate(CurrentCar, carPos, CurrentCar.transform.rotation), 12);
        }
    }
	
	 /// <summary>
	 /// Each call moves Neddle_Rotate.angle and meterSpeed by at most one toward limits chosen by
	 /// speed: up to caps while boosting, down to floors while cruising. For example, cruising at
	 /// 100 lowers them toward 20 and 60, and boosting at 150 raises them toward 60 and 100. Speeds
	 /// of 280 and above match no branch, leaving both unchanged.
	 /// </summary>
	 public virtual void NeddleRotation() {
		 
        if (IncreaseSpeed ) {
            if (speed < 120 )
		{
			if(Neddle_Rotate.angle < 20 )
			{	
				Neddle_Rotate.angle += 1;
			}
			if(meterSpeed < 60)
			meterSpeed++;
		}
      else if (speed < 150 )
		{
			if(Neddle_Rotate.angle < 40)
				{Neddle_Rotate.angle += 1;}
			
			if(meterSpeed < 90)
			meterSpeed++;
			
		}
		else if(speed < 180)
		{
			if(Neddle_Rotate.angle < 60)
			{
				Neddle_Rotate.angle += 1;
			}
			if(meterSpeed < 100)
			meterSpeed++;
		}
		else if(speed < 200)
		{
			if(Neddle_Rotate.angle < 90)
			{
				Neddle_Rotate.angle += 1;
			}
			
			if(meterSpeed < 120)
			meterSpeed++;
		}
		else if (speed < 250)
		{
			if(Neddle_Rotate.angle < 100)
			{
				Neddle_Rotate.angle += 1;
			}
			
			if(meterSpeed < 135)
			meterSpeed++;
		}
		else if(speed < 280)
		{
			if(Neddle_Rotate.angle < 120)
			{
				Neddle_Rotate.angle += 1;
			}
			  if(meterSpeed < 160)
			meterSpeed++;     
		}
       
   }
   
   
   else if (DecreaseSpeed) {
			if (speed < 120 )
		{
			if(Neddle_Rotate.angle > 20 )
			{	
				Neddle_Rotate.angle -= 1;
			}
			
			if(meterSpeed > 60)
			meterSpeed--;
			
		}
		else if (speed < 150 )
		{
			if(Neddle_Rotate.angle > 40)
				{Neddle_Rotate.angle -= 1;}
			
			if(meterSpeed > 90)
			meterSpeed--;
		}
		else if(speed < 180)
		{
			if(Neddle_Rotate.angle >60)
			{
				Neddle_Rotate.angle -= 1;
			}
			
			if(meterSpeed > 100)
			meterSpeed--;
		}
		else if(speed < 200)
		{
			if(Neddle_Rotate.angle >90)
			{
				Neddle_Rotate.angle -= 1;
			}
			if(meterSpeed > 120)
			meterSpeed--;
		}
		else if (speed < 250)
		{
			if(Neddle_Rotate.angle >100)
			{
				Neddle_Rotate.angle -= 1;
			}
			if(meterSpeed > 135)
			meterSpeed--;
		}
		else if(speed < 280)
		{
			if(Neddle_Rotate.angle >100)
			{
				Neddle_Rotate.angle -= 1;
			}
			if(meterSpeed > 160)
			meterSpeed--; 
		}
   }
   }
	
	
	
	/// <summary>
	/// Shows 3, 2, 1 and GO for 0.4 seconds each, 1.6 seconds in all; clearing showCountdown lets
	/// OnGUI start the game.
	/// </summary>
	IEnumerator getReady()
    {
		showCountdown = true;
				countdown = "3";
				yield return new WaitForSeconds(0.4f);
				countdown = "2";
				yield return new WaitForSeconds(0.4f);
				countdown = "1";
				yield return new WaitForSeconds(0.4f);
				countdown = "GO";
				yield return new WaitForSeconds(0.4f);
				showCountdown = false;
				countdown = "";
					
		
    }
}
