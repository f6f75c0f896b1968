using UnityEngine;

public class detectjumpkey : cfxNotificationIntegratedReceiver {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetButton is true every frame the button is held, so one notification goes out per held
		// frame.
		if(Input.GetButton("Jump"))												// If the player has pressed jump...
			sendNotification("jumpPressed");									// Send out the notification so protocol works
	}
}
