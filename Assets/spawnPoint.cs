/*
 * Spawns a random prefab from spawnPoints at spawnPosition: first after 10 to maxTime-1 seconds,
 * then every minTime to maxTime-1 seconds.
 */
using UnityEngine;

[System.Serializable]
public class spawnPoint : MonoBehaviour {
	public Vector3 spawnPosition;
	public float timer;
	public int respawn;
	public int minTime;
	public int maxTime;
	public GameObject[] spawnPoints;
	public int index;
	public spawnPoint() {
		minTime = 10;
		maxTime = 20;
	}
	public virtual void spawn() {
		index = Random.Range(0, spawnPoints.Length);
		Instantiate(spawnPoints[index], spawnPosition, Quaternion.identity);
	}
	
	public virtual void Start() {
		respawn = Random.Range(10, maxTime);
	}
	
	public virtual void Update() {
		timer += Time.deltaTime;
		if (timer > respawn) {
			spawn();
			timer = 0;
			// Integer Range excludes maxTime, so the defaults give 10 to 19 seconds.
			respawn = Random.Range(minTime, maxTime);
		}
	}
}
