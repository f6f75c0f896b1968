/*
 * Sets a one-off z rotation in Start: a player effect aims from the player towards the first child
 * of the enemy list, and any other effect aims from itself at the player and is destroyed after
 * 1.6 s.
 */
using UnityEngine;
using Core.Util;
using DG.Tweening;



public class RotationEffect : MonoBehaviour {

    private GameView gameView;

    public bool isForPlayer = false;

	// Use this for initialization
	void Start () {
        gameView = GameObject.Find("GameManager").GetComponent<GameView>();

        float tempAngle = 0;
        if (isForPlayer)
        {
            
            //target to enemy.
            if (gameView.obj_LstEnemy.transform.childCount != 0)
            {
                Transform pos = gameView.obj_LstEnemy.transform.GetChild(0);
                tempAngle = Utils.GetAngleFromTwoPosition(gameView.thePlayer.transform, pos, Utils.AXIS.X_AND_Y);
                
            }
            // Shifts the angle by 90 degrees, e.g. -30 gives 60 and -120 gives -30; with no
            // enemies it stays 0 and becomes 90.
            tempAngle = (tempAngle > -90) ? Mathf.Abs(90 - Mathf.Abs(tempAngle)) : -Mathf.Abs(Mathf.Abs(tempAngle) - 90);
            


        }
        else
        {
            tempAngle = Utils.GetAngleFromTwoPosition(transform, gameView.thePlayer.transform, Utils.AXIS.X_AND_Y);
            // Same mapping around 270: -90 gives 180, -300 gives -30.
            tempAngle = (tempAngle > -270) ? Mathf.Abs(270 - Mathf.Abs(tempAngle)) : -Mathf.Abs(Mathf.Abs(tempAngle) - 270);

            Destroy(gameObject,1.6f);
        
        }

        transform.localRotation = Quaternion.Euler(new Vector3(0, 0, tempAngle));


    }//end : Start()
	

	

}
