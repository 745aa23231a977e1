/*
 * Air-jump pickup: when Sphere enters, destroys obj and gives the Player's controll one more
 * doubleJump, with no upper limit.
 */
using UnityEngine;

[System.Serializable]
public class jumpPoint : MonoBehaviour {
	public GameObject obj;
	public virtual void OnTriggerEnter(Collider other) {
		if (other.attachedRigidbody && other.name == "Sphere") {
			Debug.Log("point");
			Destroy(obj);
			controll playerControl = (controll) GameObject.Find("Player").GetComponent(typeof(controll));
			playerControl.doubleJump = playerControl.doubleJump + 1;
		}
	}
}
