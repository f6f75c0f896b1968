/*
 * Scales and fades a character by its depth, always facing the target. On a trigger enter it plays
 * a highlight and selects that hero in the shop. Transparency goes to the Spine skeleton through
 * ChangeColorSpine when one is assigned, and otherwise to the avt sprite.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Game.Setup.SpineColors;
using DG.Tweening;
public class lookattest : MonoBehaviour {
    public Transform target;
    public Spine.Unity.SkeletonAnimation skeletonAnim,skeletonAnim_2;
    public SpriteRenderer avt;
    public GameObject Effect;
    private float scale, alpha;
    public int char_ID;

	void FixedUpdate () {
        // At z 0 the scale is 1.5 and alpha is 0.6; at z 7 the scale is 0.5 and alpha is held at
        // its floor of 0.5. Alpha reaches 1 at z -2.8 or nearer.
        scale = (7 - transform.position.z) / 7 + 0.5f;
        alpha = Mathf.Clamp(scale - 0.9f, 0.5f, 1);
        transform.LookAt(target);
        transform.localScale = new Vector3(scale, scale, scale);
        GetComponent<SpriteRenderer>().color = new Vector4(1, 1, 1, alpha);
        
        if(skeletonAnim == null) {
            avt.color = new Vector4(1, 1, 1, alpha);
        } else {
            skeletonAnim.GetComponent<ChangeColorSpine>().SetAlphaAnim(alpha);
        }
    }

    public void ChangeAnimation(string str_anim, bool isLoop) {
        skeletonAnim.state.SetAnimation(0, str_anim, isLoop);
    }

    IEnumerator BackIdle(float t) {
        yield return new WaitForSeconds(t);
        ChangeAnimation("idle_2", true);
    }

    private void OnTriggerEnter(Collider other) {
        Effect.SetActive(true);
        if (skeletonAnim == null) {
            avt.GetComponent<DOTweenAnimation>().DOPlay();
        } else {
            ChangeAnimation("transform", false);
            StartCoroutine(BackIdle(0.5f));
        }

        UIManager.instance.formShop.SelectHero(char_ID + 1);
    }
    private void OnTriggerExit(Collider other) {
        Effect.SetActive(false);
        avt.GetComponent<DOTweenAnimation>().DOPause();
    }
}
