/*
 * Waits two seconds of scaled time after start, then loads the menu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class fade : MonoBehaviour {
	public virtual IEnumerator Start() {
		yield return new WaitForSeconds(2);
		Application.LoadLevel("menu");
	}
}
