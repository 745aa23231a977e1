/*
 * Instantiates the cube prefab at spawnPosition, first after 5 seconds, then repeatedly at random
 * intervals.
 */
using UnityEngine;

[System.Serializable]
public class CubeSpawner : MonoBehaviour {
	public GameObject cube;
	public Vector3 spawnPosition;
	public float timer;
	public float respawn;
	public CubeSpawner() {
		respawn = 5f;
	}
	public virtual void spawn() {
		Instantiate(cube, spawnPosition, Quaternion.identity);
	}
	
	public virtual void Start() {
	}
	
	public virtual void Update() {
		timer += Time.deltaTime;
		if (timer > respawn) {
			spawn();
			timer = 0;
			// Integer Random.Range(12, 20) returns 12 to 19, so the next interval is 1.2 to 1.9
			// seconds.
			respawn = Random.Range(12, 20) / 10f;
		}
	}
}
