using UnityEngine;

/// <summary>
/// Starting from a 0.1 scale, FixedUpdate drives x negative, mirroring the object, until it is
/// below maxX, and raises y until it reaches maxY.
/// </summary>
public class SkillScale : MonoBehaviour {
    
    public float maxX = -3;

    public float maxY = 1.3f;

    float defaultX = 0.1f;

    float defaultY = 0.1f;

    public float speedX = 5f;

    public float speedY = 7f;

	// Use this for initialization
	void Start () {

        this.transform.localScale = new Vector3(defaultX,defaultY,0);
	}
	
	// Update is called once per frame
	void FixedUpdate () {

        // With a 0.02 s step, x falls 0.1 and y rises 0.14 per step, so y passes 1.3 after 9
        // steps, ending near 1.36.
        if (this.transform.localScale.x > maxX) {
            defaultX -= speedX * Time.deltaTime;
        }

        if (this.transform.localScale.y < maxY) {
            defaultY += speedY * Time.deltaTime;
        }
        

        this.transform.localScale = new Vector3(defaultX,defaultY,0);


	}

}
