/*
 * Drives two timed effects on a Spine skeleton on the same object: a color flash and an alpha
 * pulse. Each start call sets a countdown and a flag. Update counts each countdown down and ends
 * its effect at zero. Update also steps the pulse each frame, while a coroutine that restarts
 * itself drives the flash. Awake must run first, because every effect reads or writes the cached
 * skeleton. The flash keeps the current alpha while a pulse is running, so the two effects can
 * overlap.
 */
using System.Collections;
using DG.Tweening;
using Spine.Unity;
using UnityEngine;

namespace Game.Setup.SpineColors
{
    public class ChangeColorSpine : MonoBehaviour
    {
        [Header("Set Color")]
        public bool TrueChangeColor = true;

        public Color colorAuto = new Color(1, 1, 1, 1);

        /// <summary>
        /// Divided by 100 to give each half of a flash in seconds: 5 gives 0.05 s of colorAuto,
        /// then 0.05 s of white.
        /// </summary>
        public float speedAutoChangeColor = 5f;

        [Space(5)]
        [Header("Set Hide Show")]
        public bool TrueHideShow = true;

        public float SpeedHideShow = 40;

        public float valueHide = 0.3f;

        public float valueShow = 0.7f;

        protected SkeletonAnimation mySkeletonAnim;

        protected Spine.Skeleton mySkeleton;

        protected Spine.AnimationState myAnimState;

        protected float TimeChangeColor { get; set; }

        protected float TimeHideShow { get; set; }

        protected bool IsChangeColor { get; set; }

        protected bool IsHideShow { get; set; }

        protected bool IsHide;

        protected virtual void Awake()
        {
            mySkeletonAnim = GetComponent<SkeletonAnimation>();
            mySkeleton = mySkeletonAnim.Skeleton;
            myAnimState = mySkeletonAnim.AnimationState;
        }

        protected virtual void Update()
        {
            if (TrueChangeColor && IsChangeColor)
            {
                TimeChangeColor -= Time.deltaTime;
                if (TimeChangeColor <= 0)
                {
                    EndAutoSetColor();
                }
            }
            if (TrueHideShow && IsHideShow)
            {
                TimeHideShow -= Time.deltaTime;
                if (TimeHideShow <= 0)
                {
                    EndHideShow();
                }
                else
                {
                    if (IsHide)
                    {
                        // Lerp only nears its target, so a margin is needed for the direction to
                        // flip; with valueHide at 0.3, the pulse turns back once alpha is at or
                        // below 0.31.
                        if (mySkeleton.A <= valueHide + 0.01f)
                        {
                            IsHide = false;
                        }
                        else
                        {
                            HideShow(valueHide, SpeedHideShow);
                        }
                    }
                    else
                    {
                        if (mySkeleton.A >= valueShow - 0.001f)
                        {
                            IsHide = true;
                        }
                        else
                        {
                            HideShow(valueShow, SpeedHideShow);
                        }
                    }
                }
            }
        }

        public virtual void StartHideShow(float _timeToHideShow)
        {
            TimeHideShow = _timeToHideShow;
            // A fully opaque skeleton starts by fading down; any lower alpha starts by fading up
            // toward valueShow.
            if (mySkeleton.A >= 1)
            {
                IsHide = true;
            }
            else
            {
                IsHide = false;
            }
            IsHideShow = true;
        }

        protected virtual void HideShow(float _value, float _speed)
        {
            // Mathf.Lerp clamps the factor to 1, so at speed 40 and a 0.02 s frame each step
            // covers 0.8 of the remaining gap.
            mySkeleton.A = Mathf.Lerp(mySkeleton.A, _value, _speed * Time.deltaTime);
        }

        public void SetAlphaAnim(float value)
        {
            mySkeleton.A = value;
        }

        protected virtual void EndHideShow()
        {
            IsHideShow = false;
            // At ten times the default speed of 40, the factor reaches 1 once a frame lasts 0.0025
            // s or more, so this single step sets alpha to 1.
            HideShow(1, SpeedHideShow * 10);
        }

        public virtual void StartAutoSetColor(float _timeToChange)
        {
            TimeChangeColor = _timeToChange;
            // A repeat call while flashing only resets the countdown, so just one coroutine keeps
            // running.
            if (!IsChangeColor)
                StartCoroutine(AutoChange(_timeToChange));
            IsChangeColor = true;
        }

        public virtual void SetHitColor()
        {
            StartAutoSetColor(0.1f);
        }

        protected virtual void EndAutoSetColor()
        {
            IsChangeColor = false;
            SetDefaultColor();
        }

        protected IEnumerator AutoChange(float _timeToChange)
        {
            SetColor(colorAuto.r, colorAuto.g, colorAuto.b, IsHideShow ? mySkeleton.A : colorAuto.a);
            yield return new WaitForSeconds(speedAutoChangeColor/100);
            SetDefaultColor();
            yield return new WaitForSeconds(speedAutoChangeColor/100);
            // The coroutine restarts itself until EndAutoSetColor clears the flag, so the flash
            // can outlast the countdown by up to one period.
            if (IsChangeColor)
            {
                StartCoroutine(AutoChange(_timeToChange));
            }
        }

        public virtual void SetColor(Color _newColor)
        {
            if(mySkeletonAnim != null)
            {
                mySkeleton.SetColor(_newColor);
            }
        }

        public virtual void SetColor(float _r, float _g, float _b, float _a)
        {
            if(mySkeletonAnim != null)
            {
                mySkeleton.SetColor(new Color(_r, _g, _b,  _a));
            }
        }

        /// <summary>
        /// This also resets alpha to 1, unless a hide/show pulse is running.
        /// </summary>
        public virtual void SetDefaultColor()
        {
            SetColor(1f, 1f, 1f, IsHideShow ? mySkeleton.A : 1f);
        }
    }
}
