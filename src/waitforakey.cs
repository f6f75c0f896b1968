using UnityEngine;

public class waitforakey : cfxNotificationIntegratedReceiver {
    // Use this for initialization

	
	void Start () {
		subscribeTo("jumpPressed");										// Subscribe to the jumpPressed notification
	}



	/// <summary>
	/// Fires once per "jumpPressed", so every frame while jump is held.
	/// </summary>
	public override void OnNotification (string notificationName) {
		Debug.Log("Jump was pressed.");
	}
}
