/*
 * Moves the object left at moveSpeed units per second each frame until its x is -20 or below, then
 * leaves it there.
 */
using UnityEngine;

public class MoveLinearShot : MonoBehaviour
{

	private float Maxx = -20f;

	[SerializeField]
	private float moveSpeed;

	void Start ()
	{
		float left_X_Pos_Screen = Camera.main.transform.position.x - CameraShake.CAMERA_WIDTH / 2 - 2;


	}

	void Update ()
	{
		if (transform.position.x > Maxx) {
			transform.Translate (Vector3.left * moveSpeed * Time.deltaTime);

		}

	}

}
