/*
 * Sends the object in a straight line at constant speed to an end point chosen in Start from
 * isDown and isSkillRight, and destroys it on arrival.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;




    public class SkillTarget : MonoBehaviour {

        private GameView gameView;

        public bool isDown;

        public bool isSkillRight;

        public float timeBasic;

        // Use this for initialization
        void Start () {

            if (gameView == null) {
                gameView = GameView.instance;
            }

            Vector2 posEnd = new Vector2();

            // With neither flag, end x is fixed at -14.79 and y comes from Utils given this
            // position, the player's and that x; with both flags set, the end stays at the origin.
            if (!isDown && !isSkillRight) {

                float calcYPos = Core.Util.Utils.GetYInVectorIntoTwoPoint(transform.position, gameView.playerView.transform.position, -14.79f);
                posEnd = new Vector2(-14.79f,calcYPos);
                                                                        
            }
            else if (isSkillRight && !isDown)
            {
                float rightX = Camera.main.transform.position.x - (CameraShake.CAMERA_WIDTH / 2) - 4;


                // This is the integer overload, so y is a whole number from -8 to 7.
                float rightY = UnityEngine.Random.Range(-8,8);

                posEnd = new Vector2(rightX,rightY);
            }
            else if (isDown && !isSkillRight)
            {
                float downY = Camera.main.transform.position.y - (CameraShake.CAMERA_HEIGHT / 2) - 4;

                float rightX = Camera.main.transform.position.x - (CameraShake.CAMERA_WIDTH / 2) - 2;
                
                float downRndX = UnityEngine.Random.Range(0, rightX - 3);

                posEnd = new Vector2(downRndX,downY);
            }

            float calcDis = Vector2.Distance(transform.position,posEnd);

            // Duration is distance times timeBasic, e.g. 20 units with timeBasic 0.05 takes 1 s,
            // so the speed is always 1 / timeBasic.
            transform.DOMove(posEnd,calcDis * timeBasic,false).SetEase(Ease.Linear).OnComplete(()=>
                {
                    Destroy(gameObject);
                });
                
            

         
        }
	
	
    }//end : class.
