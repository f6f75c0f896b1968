/*
 * Slides the object left at speed units per second. Past -outScreenx it calls Spawn at
 * BackgroundManager.instance.lstPos1[id] and then Recycle on itself, so id must index that array.
 */
using UnityEngine;
using DG.Tweening;

public class CloudMove : MonoBehaviour {

	private float deltaTime;
	public int id;

	public float outScreenx;
	public float speed = 10f;

	private float timeFactor = 1;
	private float speedFactor = 1f;

	void Start () 
	{

	}

	void Update () 
	{
		Scroll ();
	}
		
	void Scroll()
	{
		deltaTime = Time.deltaTime * timeFactor;
		Vector3 moveOut = new Vector3(-1, 0, 0) * deltaTime * (speed * speedFactor);

		transform.localPosition += moveOut;

		if (transform.localPosition.x < -outScreenx) 
		{
			gameObject.Spawn (BackgroundManager.instance.lstPos1 [id]);
			gameObject.Recycle ();
		}
	}
}
