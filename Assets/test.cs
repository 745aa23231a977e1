/*
 * Each frame, sets obj's x velocity to -speed*level*speedUp.speed (6 units per second leftward at
 * the defaults) and keeps its y and z.
 */
using UnityEngine;

[System.Serializable]
public class test : MonoBehaviour {
	public float speed;
	public Rigidbody obj;
	public int level;
	public test() {
		speed = 6f;
		level = 1;
	}
	
	public virtual void Update() {
		obj.velocity = (new Vector3(speed * level * -1 * (GameObject.Find("EventSystem").GetComponent(typeof(speedUp))as speedUp).speed, obj.velocity.y, obj.velocity.z));
	}
}
