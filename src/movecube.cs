using UnityEngine;

public class movecube : cfxNotificationIntegratedReceiver {

	public float speed;
	private Vector3 lastPos;
		// Use this for initialization
	void Start () {
		subscribeTo("collisionDetected");
		lastPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Stores the position before the step so a collision can undo this frame's movement.
		lastPos = transform.position;
		transform.position += transform.forward*Time.deltaTime*speed;
	}

	public override void OnNotification (string notificationName) {
		// Undoes the last step before turning so the cube leaves the colliding spot.
		transform.position = lastPos;						// Reset our position
		transform.Rotate(0, 90, 0);					// Turn us 90 degrees			
	}
}
