using UnityEngine;

public class complainAI : cfxNotificationIntegratedReceiver {
	// Use this for initialization
	void Start () {
		// Plays the punched reaction for every "thrownPunch" notification.
		subscribeTo("thrownPunch");
	}
	
	public override void OnNotification (string notificationName) {
		Animator anim = gameObject.GetComponent<Animator>();
		anim.SetTrigger("punched");									// Trigger punched animation on the hit target
		
	}
}
