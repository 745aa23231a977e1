/*
 * Night-vision pickup: when the rigidbody object named Sphere enters, destroys obj and adds 10 to
 * the DayNightCycle battery, capped at 100.
 */
using UnityEngine;

[System.Serializable]
public class NightPoint : MonoBehaviour {
	public GameObject obj;
	
	public virtual void OnTriggerEnter(Collider other) {
		if (other.attachedRigidbody && other.name == "Sphere") {
			Debug.Log("point");
			Destroy(obj);
			DayNightCycle dayNight = (DayNightCycle) GameObject.Find("Directional light").GetComponent(typeof(DayNightCycle));
			dayNight.nvBattery = dayNight.nvBattery + 10;
            if(dayNight.nvBattery > 100) {
            	dayNight.nvBattery = 100;
            }
		}
	}
}
