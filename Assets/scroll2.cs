/*
 * Scrolls this renderer's texture horizontally at a constant rate; because it uses Time.time, the
 * offset does not restart when a level loads.
 */
using UnityEngine;

[System.Serializable]
public class scroll2 : MonoBehaviour {
	public float scrollSpeed;
	public Renderer obj;
	public scroll2() {
		scrollSpeed = 0.5f;
	}
	public virtual void Start() {
		obj = GetComponent<Renderer>();
	}
	
	public virtual void Update() {
		var offset = Time.time * scrollSpeed;
		obj.material.mainTextureOffset = (new Vector2(offset, 0));
	}
}
