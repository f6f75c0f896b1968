using UnityEngine;

public class enabledisableme : cfxNotificationIntegratedReceiver {

	public bool toggleObject = true;
	public bool toggleScript=true;
		// Use this for initialization
	void Start () {
		subscribeTo("toggleEnable");
	}
	
	/// <summary>
	/// Each notification flips the state, so two in a row restore it.
	/// </summary>
	public override void OnNotification (string notificationName) {
		if(toggleObject)
			gameObject.SetActive(!gameObject.activeSelf);			// If toggleObject is true, toggle the gameObject object
		if(toggleScript)
			enabled = !enabled;						// If toggleScript is true, toggle us
	}
}
