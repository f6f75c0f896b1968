/*
 * When a skill with one of the three enemy tags hits the shield, spawns effect 2 of
 * actionSkill.lstEffHit_Goku at the first contact, removes the skill only if it is a root object,
 * and clears the effect after 0.8 s.
 */
using UnityEngine;

public class ShieldCollision : MonoBehaviour
{

	public PlayerView playerView;

	private GameView gameView;


	// Use this for initialization
	void Start ()
	{
		gameView = playerView.gameView;
	}

	void OnCollisionEnter2D (Collision2D coll)
	{

		if (coll.gameObject.tag == "enemy_skillsingle" || coll.gameObject.tag == "enemy_skillmulti"
		    || coll.gameObject.tag == "enemy_skillspecial") {
			GameObject theEffect = Instantiate (gameView.actionSkill.lstEffHit_Goku [2], coll.contacts [0].point, Quaternion.identity);
			if (coll.gameObject.transform.root == coll.gameObject.transform) {
				Destroy (coll.gameObject);
			}
			Destroy (theEffect, 0.8f);

		}
   

	}

}
