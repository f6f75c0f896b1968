/*
 * Drives a scrolling level background. On start it picks a random map's sprites and music track
 * and spawns the map's props. Every frame it slides its own transform left and snaps it back once
 * it passes a threshold. Other scripts reach it through the static instance, tween the camera zoom
 * for boss events, and run IEStartChangeMap to speed up scrolling during a map change.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

public class BackgroundManager : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; CloudMove reads lstPos1 through it.
	/// </summary>
	public static BackgroundManager instance;

	public AudioClip[] lstAudioClips; 
	public AudioSource audioSource;

	[SerializeField] private Camera currentActiveCam;
	public Transform transAnchore;
	public float offsetX;

	public GameView gameView;
    public Image[] img_bgs;
	public GameObject[] LstGameObjects;
	public GameObject[] LstStones;

	public Vector3[] lstPos1;
	public Vector3[] lstPosStones;

 	public int indexMaps;

	public float outScreenx;
	public int speed;
	private float deltaTime;
	private float timeFactor = 1;
	private float speedFactor = 1f;

	void Awake()
	{
		instance = this;
	}

	void Start () 
	{
		int count = 0;
		SetBackground ();
		RandomMusic ();

		// Map 1 spawns nine stones at lstPosStones, and every other map spawns twelve objects at
		// lstPos1, so those arrays need at least that many entries.
		count = indexMaps == 1 ? 9 : 12;
		for (int i = 0; i < count; i++) 
		{
			if (indexMaps != 1) 
			{
				LstGameObjects [i].Spawn (lstPos1 [i]);
			} 
			else 
			{
				LstStones [i].Spawn (lstPosStones [i]);
			}

		}
	}
	void RandomMusic()
	{
		int indexMusic = Random.Range (0, lstAudioClips.Length);
		audioSource.clip = lstAudioClips [indexMusic];

		if (Core.Model.DataManager.GetMusic ()) {
			audioSource.Play ();
		}
	}
	void Update () 
	{
        Scroll();
	}

	void LateUpdate()
	{
	}

	public void ZomInOnFinishBoss()
	{
		DOTween.To (()=>currentActiveCam.orthographicSize,x=>currentActiveCam.orthographicSize = x,4f,2f);
	}

	public void ZoomOutOnBossExplose()
	{
        DOTween.To (()=>currentActiveCam.orthographicSize,x=>currentActiveCam.orthographicSize = x,5f,1f);
	}

	void Scroll()
    {
		deltaTime = Time.deltaTime * timeFactor;
        Vector3 moveOut = new Vector3(-1, 0, 0) * deltaTime * (speed * speedFactor);
        transform.localPosition += moveOut;

		if(transform.localPosition.x < -outScreenx)
		{
			// Resets y and z to zero as well as moving x back to offsetX.
			transform.localPosition = new Vector3 (offsetX,0, 0);
		}
    }

	void SetBackground()
	{
		// Integer Random.Range excludes the upper bound, so index is 1 to 4.
		int index = Random.Range (1, 5);
  
        string spr1 = "Background/Map" + index + "_a";
        string spr2 = "Background/Map" + index + "_b";

        Sprite sprite1  = Resources.Load<Sprite>(spr1);
        Sprite sprite2 = Resources.Load<Sprite>(spr2);

        img_bgs[0].overrideSprite = sprite1;
        img_bgs[1].overrideSprite = sprite2;
        img_bgs [2].overrideSprite = sprite2;
    }

	public IEnumerator IEStartChangeMap()
	{
		yield return new WaitForSeconds (0.1f);

		speed = 1500;

		yield return new WaitForSeconds (1.5f);

		speed = 800;
		gameView.isChangeMap = false;

	}
}
