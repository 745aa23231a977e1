/*
 * Scrolls this renderer's texture horizontally by the time since level load times scrollSpeed,
 * scaled by speedUp.speed2 so it follows the game speed.
 */
using UnityEngine;

[System.Serializable]
public class scroll : MonoBehaviour {
	public float scrollSpeed;
	public Renderer obj;
	public scroll() {
		scrollSpeed = 0.5f;
	}
	public virtual void Start() {
		obj = GetComponent<Renderer>();
	}
	
	public virtual void Update() {
		var offset = Time.timeSinceLevelLoad * scrollSpeed;
		obj.material.mainTextureOffset = (new Vector2(offset * (GameObject.Find("EventSystem").GetComponent(typeof(speedUp))as speedUp).speed2, 0));
	}
}
