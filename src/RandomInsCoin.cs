/*
 * Sends a coin across the screen at intervals. After 20 seconds, and then every 40, DropCoin
 * spawns a coin near pos. It tweens the coin left to a point four units beyond half of
 * CAMERA_WIDTH from the camera's centre, at constant speed.
 */
using UnityEngine;
using DG.Tweening;

public class RandomInsCoin : MonoBehaviour {

    public GameObject pos, obj_Coin;

    // Use this for initialization
    void Start () {
        InvokeRepeating("DropCoin", 20, 40);
    }

    void DropCoin()
    {
        Vector3 pos_Add = new Vector3(pos.transform.position.x, pos.transform.position.y +Core.Util.Utils.Random(-3, 3), 0);

        GameObject gift = Instantiate(obj_Coin, pos_Add, Quaternion.identity);

        float posEnd_X = (Camera.main.transform.position.x) - CameraShake.CAMERA_WIDTH / 2 -4;
        Vector3 destination = new Vector3(posEnd_X, pos_Add.y, 0);
        float dis = Vector3.Distance(pos.transform.position, destination);

        // The duration is 0.03 seconds per unit of distance, so 30 units take 0.9 seconds. The
        // coin is destroyed 0.6 seconds after it arrives.
        gift.transform.DOMove(destination, dis * 0.03f).SetEase(Ease.Linear).OnComplete(() => 
        { 
            Destroy(gift, 0.6f);
        });
    }
}
