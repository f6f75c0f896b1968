/*
 * Fires a beam that grows out from its origin and then fades. Start takes the LineRenderer on the
 * second child and, when isTarget is set, rotates toward the player. IEDrawLine extends the line
 * along negative z while sliding the collider, then shrinks the line width to zero.
 */
using System.Collections;
using Core.Util;
using UnityEngine;

public class Enemy_Special1 : MonoBehaviour
{
	private LineRenderer line;

	public BoxCollider2D boxColl;

	public float dame;

	public bool isTarget;

	private GameView gameView;

	private float maxZ = -36f;

	private float value_crease = 0.9f;

	private void Start()
	{
		gameView = GameObject.Find("GameManager").GetComponent<GameView>();
		line = transform.GetChild(1).GetComponent<LineRenderer>();
		StartCoroutine(IEDrawLine(0.01f));
		if (isTarget)
		{
			float angle = Utils.GetAngleFromTwoPosition(transform, gameView.thePlayer.transform, Utils.AXIS.X_AND_Y);
			// Turns the Utils angle into a z rotation measured from 270 degrees: -200 gives |270 -
			// 200| = 70, and -300 gives -(300 - 270) = -30.
			angle = (angle > -270f) ? Mathf.Abs(270f - Mathf.Abs(angle)) : -Mathf.Abs(Mathf.Abs(angle) - 270f);
			transform.localEulerAngles = new Vector3(0f, 0f, angle);
		}
	}

	private IEnumerator IEDrawLine(float t)
	{
		yield return new WaitForSeconds(t);
		line.SetPosition(1, new Vector3(0f, 0f, 1.2f));
		// Every 0.01 s step moves point 0 by -0.9 on z and the collider offset by -0.7 on x, until
		// z passes -36. The collider stops at -30.
		while (line.GetPosition(0).z > maxZ)
		{
			if (boxColl != null && boxColl.offset.x > -30f)
			{
				boxColl.offset = new Vector2(boxColl.offset.x - 0.7f, boxColl.offset.y);
			}
			line.SetPosition(0, new Vector3(line.GetPosition(0).x, line.GetPosition(0).y, line.GetPosition(0).z - value_crease));
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(0.4f);
		while (line.endWidth > 0f)
		{
			line.endWidth -= 0.06f;
			line.SetWidth(line.endWidth, line.endWidth);
			yield return new WaitForSeconds(0.01f);
		}
	}
}
