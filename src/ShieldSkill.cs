/*
 * After a 0.2 s wait, grows the collider radius and the sprite's x and y scale together from 0 to
 * 30 over 0.5 s at constant speed, then disables the collider and destroys the object.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using DG.Tweening.Core;



public class ShieldSkill : MonoBehaviour {

    public SpriteRenderer spr;

    public CircleCollider2D cir;

    public GameObject gameObjecteff;

	// Use this for initialization
	void Start () {
        StartCoroutine(StartScale());
	}
    IEnumerator StartScale()
    {
        yield return new WaitForSeconds(.2f);

        DOTween.To(()=>0, x =>
            {
                cir.radius = x;

                spr.transform.localScale = new Vector3(x, x, 0);
            
            }, 30, .5f).SetEase(Ease.Linear).OnComplete(()=>
            {
                cir.enabled = false;
                Destroy(gameObject);
            });
    }
}
