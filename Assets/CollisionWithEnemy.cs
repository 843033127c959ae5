/*
 * When the player enters this trigger, ends the game through the shared CubeRace flag, plays a
 * crash sound once, saves the score to the high-score list and stores it in PlayerPrefs if it
 * beats the value read at start.
 */
using UnityEngine;

public class CollisionWithEnemy : MonoBehaviour {
	 public int oldScore;
	private HighScoreManager highScoreManager;
	
	public StartUpSoundController_Script startUpSoundController;
	public bool ispauseMusic;
	
	public AudioClip crashSound;
	
	// Use this for initialization
	void Start () 
	{
		// This is the best score as of start, the bar a new score must beat.
		oldScore = PlayerPrefs.GetInt("Player Score");
		highScoreManager = (HighScoreManager)this.GetComponent("HighScoreManager");
		ispauseMusic = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void OnTriggerEnter (Collider col) 
	{
		 if (  col.gameObject.tag == "Player")
		{
		 CubeRace. IsGameOver = true;
		
		if(!ispauseMusic)
			{
				ispauseMusic = true;
				audio.PlayOneShot(crashSound);
			}
			HighScoreManager._instance.SaveHighScore(string.Empty, CubeRace.score);
			
		if(CubeRace.score > oldScore)
		{
			PlayerPrefs.SetInt("Player Score", CubeRace.score);
			print(PlayerPrefs.GetInt("Player Score"));
		}
		
		}
		
	}
}
