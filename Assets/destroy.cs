/*
 * Destroys any collider with a rigidbody tagged box or point that enters this trigger, and logs
 * its name.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class destroy : MonoBehaviour {

	public virtual void OnTriggerEnter(Collider other) {
		if (other.attachedRigidbody) {
			if (other.tag == "box" || other.tag == "point") {
				Debug.Log(RuntimeServices.op_Addition("destroy: ", other.name));
				Destroy(other.gameObject);
			}
		}
	}
}
