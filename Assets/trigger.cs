/*
 * Crash handler: when Sphere enters, it drops the cube by enabling gravity and making it solid,
 * and halves the time scale. It then marks the Player dead, saves and shows the score, plays the
 * crash sound, stops the player audio and vibrates the device.
 */
using UnityEngine;

[System.Serializable]
public class trigger : MonoBehaviour {
	public GameObject player;
	public Collider cube;

	public virtual void OnTriggerEnter(Collider other) {
		if (other.attachedRigidbody && other.name == "Sphere") {
			Debug.Log("die");
			cube.attachedRigidbody.useGravity = true;
			cube.isTrigger = false;
			Time.timeScale = 0.5f;
			(GameObject.Find("Player").GetComponent(typeof(controll))as controll).alive = false;
			(GameObject.Find("points").GetComponent(typeof(point))as point).SaveScore();
			(GameObject.Find("points").GetComponent(typeof(point))as point).End();
			(GameObject.Find("crash").GetComponent(typeof(AudioSource))as AudioSource).Play();
			(GameObject.Find("Player").GetComponent(typeof(AudioSource))as AudioSource).Stop();
            Handheld.Vibrate();
		}
	}
}
