/*
 * Shows the application version, prefixed with "v", in VersionText at start.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class version : MonoBehaviour {
	public Text VersionText;
	public virtual void Start() {
		VersionText.text = (RuntimeServices.op_Addition("v", Application.version));
	}
}
