/*
 * Fires a beam from the player toward the first enemy. Start aims it and IEDrawLine grows the line
 * along positive z in 1.2 steps up to 17.7, sliding the collider by 1 on x up to 11.5, then
 * narrows the width.
 */
using System.Collections;
using Core.Util;
using UnityEngine;

public class Kamehameha : MonoBehaviour
{
	private LineRenderer line;

	public BoxCollider2D boxColl;

	private GameView gameView;

	private float maxZ = 17.7f;

	private float value_crease = 1.2f;

	public bool isForPlayer = true;

	private void Start()
	{
		gameView = GameObject.Find("GameManager").GetComponent<GameView>();
		line = transform.GetChild(1).GetComponent<LineRenderer>();
		StartCoroutine(IEDrawLine(0.01f));
		float angle = 0f;
		if (gameView.obj_LstEnemy.transform.childCount != 0)
		{
			angle = Utils.GetAngleFromTwoPosition(gameView.thePlayer.transform, gameView.obj_LstEnemy.transform.GetChild(0), Utils.AXIS.X_AND_Y);
		}
		// Maps the angle around 90 degrees: -45 gives 45, and -120 gives -30. With no enemy the
		// angle stays 0, which gives 90.
		angle = (angle > -90f) ? Mathf.Abs(90f - Mathf.Abs(angle)) : -Mathf.Abs(Mathf.Abs(angle) - 90f);
		transform.localEulerAngles = new Vector3(0f, 0f, angle);
		// This lifetime runs independently of IEDrawLine; destroying the object also ends that
		// coroutine.
		Destroy(gameObject, 1.2f);
	}

	private IEnumerator IEDrawLine(float t)
	{
		yield return new WaitForSeconds(t);
		while (line.GetPosition(1).z < maxZ)
		{
			if (boxColl != null && boxColl.offset.x < 11.5f)
			{
				boxColl.offset = new Vector2(boxColl.offset.x + 1f, boxColl.offset.y);
			}
			line.SetPosition(1, new Vector3(line.GetPosition(1).x, line.GetPosition(1).y, line.GetPosition(1).z + value_crease));
			yield return new WaitForSeconds(0.01f);
		}
		yield return new WaitForSeconds(0.4f);
		while (line.endWidth > 0f)
		{
			line.endWidth -= 0.1f;
			line.SetWidth(line.endWidth, line.endWidth);
			yield return new WaitForSeconds(0.01f);
		}
	}
}
