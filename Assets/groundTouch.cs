/*
 * Landing detector: when Sphere enters, clears the Player's isFall so a normal jump is allowed
 * again, and plays the hit sound.
 */
using UnityEngine;

[System.Serializable]
public class groundTouch : MonoBehaviour {
	public virtual void OnTriggerEnter(Collider other) {
		if (other.attachedRigidbody && other.name == "Sphere") {
			Debug.Log("touch");
			(GameObject.Find("Player").GetComponent(typeof(controll))as controll).isFall = false;
			(GameObject.Find("hit").GetComponent(typeof(AudioSource))as AudioSource).Play();
		}
	}
}
