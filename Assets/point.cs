/*
 * Score and game-over HUD. While the Player is alive, the score is ten points per second since
 * level load. On a crash, trigger calls SaveScore and then End. SaveScore keeps the best score in
 * PlayerPrefs under HighScore, and End hides the live texts and shows the final points with retry
 * and exit.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class point : MonoBehaviour {
	public int Score;
	public Text points;
	public Text best;
	public Text over;
	public Text points1;
	public Text again;
	public Text exit;
	public bool playerAlive;
	public GameObject saver;
	public Vector3 spawn;
	public virtual void Start() {
		Score = 0;
		best.text = (RuntimeServices.op_Addition("Best: ", PlayerPrefs.GetInt("HighScore").ToString())); 
	}
	
	public virtual void Update() {
		if ((GameObject.Find("Player").GetComponent(typeof(controll))as controll).alive) {
			// For example, 12.37 seconds gives a score of 123.
			Score = (int) (Time.timeSinceLevelLoad * 10);
			points.text = (Score + "");
		}
	}
	
	public virtual void SaveScore() {
		if (Score > PlayerPrefs.GetInt("HighScore")) {
			PlayerPrefs.SetInt("HighScore", Score);
		}
	}
	
	public virtual void End() {
		points1.text = (RuntimeServices.op_Addition("Points: ", Score));
		points.enabled = false;
		best.enabled = false;
		over.enabled = true;
		points1.enabled = true;
		again.enabled = true;
		exit.enabled = true;
	}
}
