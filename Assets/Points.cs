/*
 * Counts whole seconds since startup as points while alive is true; Start looks up pointText by
 * the name "points".
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Points : MonoBehaviour {
	public int points;
	public bool alive;
	public GameObject pointText;
	public Points() {
		alive = true;
	}
	public virtual void Start() {
		pointText = GameObject.Find("points");
	}
	
	public virtual void Update() {
		if (alive) {
			points = (int) Time.time;
		}
	}
}
