/*
 * Handles player jumping: touches and the space key call jump, which sets upward velocity when
 * grounded or while air jumps remain. The HUD shows the air-jump count. isFall is set by jumping
 * and cleared by groundTouch, doubleJump is raised by jumpPoint pickups, and trigger clears alive
 * on a crash.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class controll : MonoBehaviour {
	public float jumpHeight;
	public Rigidbody obj;
	public int rotationSpeed;
	public bool isFall;
	public bool alive;
	public int doubleJump;
	public Text ugrik;
	public bool erint;
	public controll() {
		jumpHeight = 8f;
		rotationSpeed = 100;
		alive = true;
	}
	public virtual void Start() {
		// Undoes the slow motion or pause when the scene reloads, and zeroes the score.
		Time.timeScale = 1;
		(GameObject.Find("points").GetComponent(typeof(point))as point).Score = 0;
	}
	
	public virtual void Update() {
		ugrik.text = (RuntimeServices.op_Addition("Air jump: ", doubleJump));
        for (int i = 0; i < Input.touches.Length; i++)
        {
            var touch = Input.touches[i];
            if (touch.phase == TouchPhase.Began || touch.phase == TouchPhase.Stationary)
            {
				// erint latches so a held finger jumps only once; any touch in another phase
				// clears the latch.
				if(!erint)
				{
					jump();
					erint = true;
				}
			} else {
				erint = false;
            }
        }
		if (Input.GetKeyDown(KeyCode.Space)) {
			jump();
		}
	}
	
	public virtual void jump() {
		if (!isFall && (GameObject.Find("Player").GetComponent(typeof(controll))as controll).alive || doubleJump > 0 && (GameObject.Find("Player").GetComponent(typeof(controll))as controll).alive) {
			obj.velocity = (new Vector3(obj.velocity.x, jumpHeight, obj.velocity.z));
			(GameObject.Find("wind").GetComponent(typeof(AudioSource))as AudioSource).Play();
			Debug.Log(isFall);
			// A grounded jump is free, while a jump in the air consumes one doubleJump.
			if (isFall && doubleJump > 0) {
				doubleJump--;
			}
			isFall = true;
		}
	}
}
