/*
 * Resolves a clash between this skill and an enemy skill, meaning a collider whose InforDameSkill
 * has isForPlayer false, by comparing damage: the higher one survives and a tie removes both.
 * Every clash spawns effect 0 of actionSkill.lstHit_EnemyByGoku at the first contact for 0.5 s.
 * Nothing happens if either side lacks an InforDameSkill.
 */
using UnityEngine;

public class SkillCollisioControl : MonoBehaviour
{
    public bool isPooling = false;
	private ContactPoint2D[] contacts = new ContactPoint2D[2];

	public void OnCollisionEnter2D (Collision2D coll)
	{
        InforDameSkill infoDame = coll.collider.GetComponent<InforDameSkill>();

        GameView gameView = GameView.instance;

        if (infoDame != null && !infoDame.isForPlayer)
        {
            InforDameSkill infoDameThis = GetComponent<InforDameSkill>();
            if (infoDameThis != null) 
            {   

                // E.g. enemy damage 10 against this skill's 20: only the enemy skill goes, and
                // this one keeps flying.
                if (infoDame.damage < infoDameThis.damage)
                {
                    // A skill that is a child is removed by destroying its parent, so the whole
                    // skill group goes at once.
                    if (coll.transform.root != coll.transform) {
                        Destroy(coll.transform.parent.gameObject);
                    } else {
                        Destroy(coll.gameObject);
                    }
                    GameObject hitEff = Instantiate(gameView.actionSkill.lstHit_EnemyByGoku[0], coll.contacts[0].point, Quaternion.identity);

                    if (hitEff != null) {
                        Destroy(hitEff, 0.5f);
                    }

                }
                else if (infoDame.damage > infoDameThis.damage)
                {
                    GameObject hitEff = Instantiate(gameView.actionSkill.lstHit_EnemyByGoku[0], coll.contacts[0].point, Quaternion.identity);

                    if (hitEff != null) {
                        Destroy(hitEff, 0.5f);
                    }

                    // Losing as a child always destroys the parent, even with isPooling; a pooled
                    // root hides its second child, which must exist, before Recycle returns it.
                    if (transform.root != transform) {
                        Destroy(transform.parent.gameObject);
                    } else if(isPooling)
                    {
                        transform.GetChild(1).gameObject.SetActive(false);
                        gameObject.Recycle();

                    }else{
                        Destroy(gameObject);
                    }

                }
                else
                {
                    GameObject hitEff = Instantiate(gameView.actionSkill.lstHit_EnemyByGoku[0], coll.contacts[0].point, Quaternion.identity);

                    if (hitEff != null) {
                        Destroy(hitEff, 0.5f);
                    }

                    if (coll.transform.root != coll.transform) {
                        Destroy(coll.transform.parent.gameObject);
                    } else {
                        Destroy(coll.gameObject);
                    }

                    // On a tie, a pooled child recycles only this object, while a non-pooled child
                    // destroys its parent.
                    if (transform.root != transform) {
                        if(isPooling)
                            gameObject.Recycle();
                        else
                            Destroy(transform.parent.gameObject);
                    } else if(isPooling)
                    {
                        gameObject.Recycle();

                    }else{
                        Destroy(gameObject);
                    }

                }
               
            }
        }

       
		


	}

}
