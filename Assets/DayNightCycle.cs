/*
 * Runs a repeating day-night cycle from an accumulated time counter, checking fixed time windows
 * each frame and blending the ambient light, the sun and lamp intensities, and the player's
 * material between day, sunset and night. While it is dark, ambient light uses the night-vision
 * color as long as nvBattery is above zero. The cycle restarts when the counter reaches 360.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DayNightCycle : MonoBehaviour {
	public int rot;
	public Color lerpedColor;
	public float DayPhase;
	public float time;
	public Light feny;
	public Light lamp;
	public GameObject player;
	public Color DayColor;
	public Color sunset;
	public Color night;
	public float nvBattery;
	public Color nvColor;
	public Text nvText;
	public bool nvState;
	public Material normal;
	public Material glow;
	public float lerp;
	public virtual void Start() {
		(player.GetComponent(typeof(Renderer))as Renderer).material = normal;
	}
	
	public virtual void Update() {
		// The battery drains one unit per second of night vision, so 37.6 shows as 38%.
		nvText.text = (RuntimeServices.op_Addition(RuntimeServices.op_Addition("Night vision: ", Mathf.RoundToInt(nvBattery).ToString()), "%"));
		time += Time.deltaTime;
		// In the sunset window DayPhase grows by 1/35 per second, going from 0 to 1 over seconds
		// 45 to 80. Ambient light is set before the lerp, so it uses the previous frame's color.
		if (time >= 45 && time <= 80) {
			Debug.Log("render");
			RenderSettings.ambientLight = (lerpedColor);
			lerpedColor = Color.Lerp(DayColor, sunset, DayPhase);
			DayPhase += Time.deltaTime / 35;
		}
		// Resets DayPhase so the next blend window starts at 0.
		if (time >= 80 && time <= 85) {
			DayPhase = 0;
		}
		// Night falls over 15 seconds: the sun fades to 0 while the lamp rises to 4. Night vision
		// replaces ambient light only during the first half, while DayPhase is at most 0.5.
		if (time >= 85 && time <= 100) {
			Debug.Log("render");
			if (nvBattery > 0 && DayPhase <= 0.5f) {
				RenderSettings.ambientLight = (nvColor);
				nvSwitch();
			} else {
				RenderSettings.ambientLight = (lerpedColor);
			}
			lerpedColor = Color.Lerp(sunset, night, DayPhase);
			DayPhase += Time.deltaTime / 15;
			feny.intensity = 1 - DayPhase;
			lamp.intensity = DayPhase * 4;
			lerp = Mathf.PingPong(Time.time, 10) / 10;
			(GameObject.Find("Player").GetComponent(typeof(Renderer))as Renderer).material.Lerp(normal, glow, DayPhase);
		}
		// Full night: night vision stays on for as long as battery remains.
		if (time >= 100 && time <= 145) {
			Debug.Log("render");
			if (nvBattery > 0) {
				RenderSettings.ambientLight = (nvColor);
				nvSwitch();
			} else {
				RenderSettings.ambientLight = (lerpedColor);
			}
		}
		if (time >= 145 && time <= 150) {
			DayPhase = 0;
			if (nvBattery > 0) {
				RenderSettings.ambientLight = (nvColor);
				nvSwitch();
			} else {
				RenderSettings.ambientLight = (lerpedColor);
			}
		}
		// Dawn runs over 20 seconds, blending night back to the day color, raising the sun and
		// dimming the lamp.
		if (time >= 150 && time <= 170) {
			Debug.Log("render");
			if (nvBattery > 0 && DayPhase <= 0.5f) {
				RenderSettings.ambientLight = (nvColor);
				nvSwitch();
			} else {
				RenderSettings.ambientLight = (lerpedColor);
			}
			lerpedColor = Color.Lerp(night, DayColor, DayPhase);
			(GameObject.Find("Player").GetComponent(typeof(Renderer))as Renderer).material.Lerp(glow, normal, DayPhase);
			DayPhase += Time.deltaTime / 20f;
			feny.intensity = DayPhase;
			lamp.intensity = 4 - DayPhase * 4;
		}
		if (time >= 170 && time <= 175) {
			DayPhase = 0;
		}
		if (time >= 175 && time <= 180) {
			Debug.Log("render");
			DayPhase += Time.deltaTime / 20f;
			lamp.intensity = 4 - DayPhase * 4;
		}
		// Nothing changes between 180 and 360, so the last window's settings hold until the
		// counter wraps.
		if (time >= 360) {
			time = 0;
			DayPhase = 0;
		}
	}
	
	/// <summary>
	/// The first call marks night vision on and plays the nv sound; later calls drain the frame's
	/// deltaTime from the battery.
	/// </summary>
	public virtual void nvSwitch() {
		if (!nvState) {
			nvState = true;
			(GameObject.Find("nv").GetComponent(typeof(AudioSource))as AudioSource).Play();
		} else {
			nvBattery -= Time.deltaTime;
		}
	}
}
