using UnityEngine;

public class RotationObject : MonoBehaviour {

    private Vector3 angle;
    
    public int speedMore;

    public int dir;
	

	// Use this for initialization
	void Start () {
	
        angle = transform.eulerAngles;
	}
	
	// Update is called once per frame
	void Update () {
	
        // Degrees per second is speedMore times dir, so dir sets direction and 0 stops it.
        angle.z +=  Time.deltaTime * speedMore * dir;

        transform.eulerAngles = angle;
	}



}
