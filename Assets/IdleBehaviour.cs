/*
 * Empty component whose Start and Update methods do nothing.
 */
using UnityEngine;

[System.Serializable]
public class IdleBehaviour : MonoBehaviour {

	public void Start() {
	}
	
	public void Update() {
	}
}
