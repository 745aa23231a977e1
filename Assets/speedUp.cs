/*
 * Shared game speed: speed rises from 1 by 0.02 per second, and speed2 is speed plus one more
 * frame's increment.
 */
using UnityEngine;

[System.Serializable]
public class speedUp : MonoBehaviour {
	public float speed;
	public float speed2;
	
	public speedUp() {
		speed = 1f;
		speed2 = 1f;
	}
	public virtual void Start() {
		speed = 1;
	}
	
	public virtual void Update() {
		speed += Time.deltaTime / 50f;
		speed2 = speed + Time.deltaTime / 50f;
	}
}
