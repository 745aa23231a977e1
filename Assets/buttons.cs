/*
 * UI handlers that load scenes by name, reload the current level, quit, or pause; each one logs
 * its action.
 */
using UnityEngine;

[System.Serializable]
public class buttons : MonoBehaviour {
	public bool isError;
	public virtual void restart() {
		Application.LoadLevel(Application.loadedLevel);
		Debug.Log("restart");
	}
	
	public virtual void exit() {
		Application.Quit();
		Debug.Log("exit");
	}
	
	public virtual void Play() {
		Application.LoadLevel("game");
		Debug.Log("play");
	}
	
	public virtual void PlayNight() {
		Application.LoadLevel("gameNightMode");
		Debug.Log("play Night");
	}
	
	public virtual void Menu() {
		Application.LoadLevel("menu");
		Debug.Log("menu");
	}
	
	public virtual void Pause() {
		// The game stays paused until timeScale is reset; controll.Start sets it back to 1 when a
		// level loads.
		Time.timeScale = 0;
		Debug.Log("pause");
	}
}
