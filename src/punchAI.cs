using UnityEngine;
using System.Collections.Generic;

public class punchAI : cfxNotificationIntegratedReceiver {
	// Use this for initialization
	void Start () {
		subscribeTo("finishedComplaining");
			// We subscribe to a notification named "finishedComplaining"	
	}
	
	/// <summary>
	/// Punches whenever "finishedComplaining" arrives. It then sends "thrownPunch", which
	/// complainAI listens for.
	/// </summary>
	public override void OnNotification (string notificationName, Dictionary<string,object> info) {
		Animator anim = gameObject.GetComponent<Animator>();
		anim.SetTrigger("punch");				                         // Play the punch animation
		sendNotification("thrownPunch");										// Send a notification named "thrownPunch".
																		//Use with notificationDispatchMode set to indirect,
																		//so that it targets complainAI instance
	}
}
