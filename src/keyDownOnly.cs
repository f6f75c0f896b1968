using UnityEngine;

public class keyDownOnly : cfxNotificationIntegratedReceiver {
	
	// Use this for initialization
	void Start () {
		subscribeTo("Input");												// Subscribe to input event only
		// With a white list, only events added through filterEventForNotification get through.
		// Here that is just "KeyDown".
		filterUsing = cfxNotificationIntegratedReceiver.cfxFilterMethod.WhiteList;
																			// We want a white list filter
		filterEventForNotification("KeyDown", "Input");						// Add a filter that will look for "KeyDown" event
	}

	public override void OnNotification (string notificationName, string theEvent) {
		Debug.Log("Received event: "+theEvent);
	}
}
