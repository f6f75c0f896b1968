/*
 * Flies a skill along a curved path: Skill(id) starts the flight and, separately, a 2 s timer that
 * recycles the object whatever state the flight is in. The path comes from two AnimationCurves
 * sampled each fixed step, and the object is turned to face its direction of travel.
 */
using UnityEngine;
using System.Collections;
using Core.Model;

public class SkillSingleNew : MonoBehaviour {
    public float Speed;
    public float yMax;
    AudioSource audio;
	// Use this for initialization
    void Start()
    {
        audio = GetComponent<AudioSource>();
    }
    public void Skill(int id)
    {
        StartCoroutine(singleHit(id));
        StartCoroutine(IEDestroy());
    }
    public void PlaySound()
    {
        SoundManager.PlaySound(audio);
    }
    public IEnumerator IEDestroy()
    {
        yield return new WaitForSeconds(2f);
        if (this.gameObject != null)
        {
            this.gameObject.Recycle();
        }
    }
    private IEnumerator singleHit(int id)
    {
        // x runs from the start to 20 units ahead over curve time 0 to 0.5.
        AnimationCurve curveX = new AnimationCurve(
            new Keyframe(0, transform.position.x),
            new Keyframe(0.5f, transform.position.x+20)
        );

        AnimationCurve curveY = new AnimationCurve(
            new Keyframe(0, transform.position.y),
            new Keyframe(0.3f, transform.position.y)
        );

        // y starts and ends at the start height, with a key at time 0.1 picked by id: 0 stays
        // level, 1 to 4 rise by 0.5, 1.2, 1.9 and 2.8, and 5 to 8 fall by the same steps; other
        // ids add no case key.
        switch (id)
        {
            case 0:
                curveY.AddKey(0.1f, transform.position.y);
                break;
            case 1:
                curveY.AddKey(0.1f, transform.position.y + 0.5f);
                break;
            case 2:
                curveY.AddKey(0.1f, transform.position.y + 1.2f);
                break;
            case 3:
                curveY.AddKey(0.1f, transform.position.y + 1.9f);
                break;
            case 4:
                curveY.AddKey(0.1f, transform.position.y + 2.8f);
                break;
            case 5:
                curveY.AddKey(0.1f, transform.position.y - 0.5f);
                break;
            case 6:
                curveY.AddKey(0.1f, transform.position.y - 1.2f);
                break;
            case 7:
                curveY.AddKey(0.1f, transform.position.y - 1.9f);
                break;
            case 8:
                curveY.AddKey(0.1f, transform.position.y - 2.8f);
                break;

        }
        curveY.AddKey(0.1f, transform.position.y + yMax);
        float startTime = Time.time;
        float distCovered = 0;
        // Time.deltaTime is read once here, so progress per second is Speed times the frame time
        // at the call; e.g. Speed 60 and 0.02 give 1.2, ending the loop after about 0.83 s.
        float _speed = Speed * Time.deltaTime;
        while (distCovered < 1)
        {
            distCovered = (Time.time - startTime) * _speed;

            // The step from the current position to the next sample; its angle to +X is negated
            // when it points down, so the rotation follows both rising and falling motion.
            Vector3 velocity = new Vector3(
                curveX.Evaluate(distCovered),
                curveY.Evaluate(distCovered), 0)
                - transform.position;

            if (velocity.y >= 0)
            {
                transform.localEulerAngles = new Vector3(0, 0, Vector3.Angle(velocity, Vector3.right));
			}else
			{
				transform.localEulerAngles = new Vector3(0, 0, -Vector3.Angle(velocity, Vector3.right));
			}
			
			transform.position =
                    new Vector3(curveX.Evaluate(distCovered), curveY.Evaluate(distCovered), 0);
            yield return new WaitForFixedUpdate();
        }

    }
   
}
