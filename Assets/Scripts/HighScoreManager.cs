using UnityEngine;

public class HighScoreManager : MonoBehaviour {
	public static HighScoreManager _instance;

	/// <summary>
	/// CollisionWithEnemy calls through _instance, so one HighScoreManager must be awake in the
	/// scene. The last one to wake wins.
	/// </summary>
	void Awake () {
		_instance = this;
	}

	// The ten best scores, best first: a new score takes its place and pushes the lower ones down.
	public void SaveHighScore (string name, int score) {
		for (int i = 0; i < 10; i++) {
			int oldScore = PlayerPrefs.GetInt("HighScore" + i);
			// Unset slots read 0, so scores of 0 or less are never stored. A tie goes below the
			// earlier equal entry.
			if (score > oldScore) {
				string oldName = PlayerPrefs.GetString("HighScoreName" + i);
				PlayerPrefs.SetInt("HighScore" + i, score);
				PlayerPrefs.SetString("HighScoreName" + i, name);
				score = oldScore;
				name = oldName;
			}
		}
	}
}
