/*
 * Moves along a straight base path, rightwards if spawned left of x = 0 and leftwards otherwise,
 * and offsets the shown position along its up axis by a sine of global time; it is destroyed after
 * 2 s.
 */
using UnityEngine;

public class SinWaveShot : MonoBehaviour {
    Vector3 axis;
    Vector3 pos;
    Vector3 vtMove;
    Transform trans;

    public float MoveSpeed = 5f;
    public float frequency = 10f;
    public float magnitude = 15f;

	// Use this for initialization
	void Start () {
        trans = this.transform;
        pos = trans.position;
        if (pos.x < 0) {
            vtMove = trans.right;
        } else {
            vtMove = -trans.right;
        }
        axis = trans.up;

        Destroy(this.gameObject, 2f);
	}
	
	// Update is called once per frame
	void Update () {
        pos += vtMove * Time.deltaTime * MoveSpeed;
        trans.position = pos + axis * Mathf.Sin(Time.time * frequency) * magnitude;
	}
}
