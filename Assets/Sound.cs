/*
 * Each frame, mutes the Player's AudioSource while controll reports isFall (set by a jump, cleared
 * on landing) and unmutes it otherwise.
 */
using UnityEngine;

[System.Serializable]
public class Sound : MonoBehaviour {
	public AudioClip wind;
	public void Start() {
	}
	
	public void Update() {
		if ((GameObject.Find("Player").GetComponent(typeof(controll))as controll).isFall) {
			(GameObject.Find("Player").GetComponent(typeof(AudioSource))as AudioSource).mute = true;
		} else {
			(GameObject.Find("Player").GetComponent(typeof(AudioSource))as AudioSource).mute = false;
		}
	}
}
