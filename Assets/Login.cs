/*
 * Empty component: its Start and Update methods contain no code.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Login : MonoBehaviour {
	public void Start() {
		
		
	}
	
	public void Update() {
		
	}
}
