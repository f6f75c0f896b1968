/*
 * Keeps the first started instance as a static holder for the transform button sprites.
 */
using UnityEngine;

public class SpriteManager : MonoBehaviour {

    public static SpriteManager instance;

    public Sprite[] lstbtn_Transform;

    // Use this for initialization
    void Start () {

        if(instance == null)
        {
            instance = this;
        }
        
    }
}
