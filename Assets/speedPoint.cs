/*
 * Slow-down pickup: when Sphere enters, destroys obj and removes a third of speedUp.speed above 1.
 * For example, 1.6 becomes 1.4.
 */
using UnityEngine;

[System.Serializable]
public class speedPoint : MonoBehaviour {
	public GameObject obj;
	public virtual void OnTriggerEnter(Collider other) {
		if (other.attachedRigidbody && other.name == "Sphere") {
			Debug.Log("point");
			Destroy(obj);
			var speed = (GameObject.Find("EventSystem").GetComponent(typeof(speedUp))as speedUp).speed;
			(GameObject.Find("EventSystem").GetComponent(typeof(speedUp))as speedUp).speed = speed - (speed - 1) / 3;
		}
	}
}
