/*
 * Every 8 seconds, starting 8 seconds after Start, plays one of two skill animations once on track
 * 0; when a Spine event named "to_idle" fires, track 0 switches to looping "idle_2".
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class AutoChangeAnim : MonoBehaviour {
	SkeletonGraphic skeletonGraphic;

	readonly string[] lst = {"skill_1","skill_3"};
	// Use this for initialization
	void Start ()
	{
		skeletonGraphic = GetComponent<SkeletonGraphic> ();
		skeletonGraphic.AnimationState.Event += HandleEvent;
		InvokeRepeating("AutoChange",8,8);
	}

	void AutoChange(){
		int i = Random.Range (0, lst.Length);
		skeletonGraphic.AnimationState.SetAnimation (0, lst[i], false);
	}

	void HandleEvent (TrackEntry entry, Spine.Event e) {
		switch (e.Data.Name) {
		case "to_idle":
			skeletonGraphic.AnimationState.SetAnimation (0, "idle_2", true);
			break;

		default:
			break;
		}
	}

}
