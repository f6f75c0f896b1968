/*
 * Grows a blast by scaling it in small tweened steps up to maxScale, and moves its parent to a
 * point, destroying the parent on arrival. Blasts flagged isForVegeta skip the automatic slow
 * growth and rely on ScaleObject for the faster one.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class KiBlastSkill : MonoBehaviour
{
	public float maxScale;

	private float inc = 0.3f;

	public bool isForVegeta;

	[HideInInspector]
	public Vector3 posEnd;

	private void Start()
	{
		if (!isForVegeta)
		{
			StartCoroutine(IEStartResize());
		}
	}

	private IEnumerator IEStartResize()
	{
		while (inc < maxScale)
		{
			transform.DOScale(inc, 0.01f);
			// Starting at 0.3 with 0.04 steps, reaching 2.0 takes about 43 steps. The fast version
			// steps by 0.2 and shares inc, so it continues from the current value.
			inc += 0.04f;
			yield return new WaitForSeconds(0.005f);
		}
	}

	private IEnumerator IEStartResizeFast()
	{
		while (inc < maxScale)
		{
			transform.DOScale(inc, 0.01f);
			inc += 0.2f;
			yield return new WaitForSeconds(0.005f);
		}
	}

	public void ScaleObject()
	{
		StartCoroutine(IEStartResizeFast());
	}

	public void StartMove(Vector3 posEnd)
	{
		// The parent is moved and destroyed, so the whole hierarchy above this blast goes with it.
		transform.parent.DOMove(posEnd, 0.7f).SetEase(Ease.Linear).OnComplete(delegate
		{
			Destroy(transform.parent.gameObject);
		});
	}

	private IEnumerator IEStartMove(float t)
	{
		yield return new WaitForSeconds(t);
		transform.parent.DOMove(posEnd, 1.5f).SetEase(Ease.Linear);
		Destroy(transform.parent.gameObject, 1.8f);
	}
}
