/*
 * Switches the attached Animator between named effect states on request; on completion it lowers
 * the SpriteRenderer's sortingOrder to -1 before returning to the default state, and OnDeActive
 * hides the object.
 */
using UnityEngine;

public class EventAnimator : MonoBehaviour {

	Animator anim;
	Animation animEff;

	void Start () {
		anim = GetComponent<Animator> ();
	}

	public void OnCompleteEff(){
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = -1;
		anim.Play ("default_hitMelee");
	}

	public void OnStartEff(){
		anim.Play ("eff_hitMeleeAnim");
	}

    public void OnStartEffLoop()
    {
        anim.Play("eff_loop");
    }

    public void OnStayWhite()
    {
        anim.Play("eff_stayBgWhite");
    }

	public void OnDeActive(){
        gameObject.SetActive (false);
	}
}
