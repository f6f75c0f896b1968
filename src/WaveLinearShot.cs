/*
 * Moves the object each frame at MoveSpeed along local right for the player, or along local left
 * otherwise, where its x scale is first mirrored unless notChangeScale is set.
 */
using UnityEngine;

public class WaveLinearShot : MonoBehaviour
{

	private Vector3 vt_Move;

	private Transform trans;


	[SerializeField]
	private float MoveSpeed = 5f;

	public bool isPlayer = false;

	public bool notChangeScale = false;

	void Start ()
	{
		trans = this.transform;

		if (isPlayer) {


			vt_Move = Vector3.right;

		}else
		{

			if (!notChangeScale) {
				trans.localScale = new Vector3 (-trans.localScale.x, trans.localScale.y, 0);
			}
			vt_Move = Vector3.left;

		}

	}

	void Update ()
	{	
		trans.Translate (vt_Move * MoveSpeed * Time.deltaTime);
	

	}

}
