/*
 * Draws a textured beam with a LineRenderer, either as one straight segment from a start to an end
 * point or through chain nodes that can be laid out on a half-ellipse. UpdateBeam does all the
 * work in order: it snaps to the start object, sets the width from widthMult, places the vertices,
 * moves the impact transform to the end point, and then tiles and scrolls the shared material by
 * beam length.
 */
using UnityEngine;
 
public class LineBeamAnimator : MonoBehaviour {
    public Transform[] chainNodes;
    public bool autoArc;
    public Transform impact;
 
 
    private Vector3 startPos;
    private Transform startObj;
 
    private Vector3 endPos;
    private Transform endObj;
 
    public LineRenderer line;
    public bool updateSize = true;
    public float textureScrollSpeed = 8f;
    public float textureLengthScale = 3f;
    public float widthMult = 1f;
    public float maxMult = 3;
    public float minWidth = 1.5f;
    public float maxWidth = 3f;
    void  Awake (){
    }
    void  Start (){
 
    }
 
    void  Update (){
    }
 
    /// <summary>
    /// The angle is in degrees measured from +Y towards +X, so 0 gives (0, radius), 90 gives
    /// (radius, 0) and 180 gives (0, -radius).
    /// </summary>
    public static Vector3 PointOnArc (float radius, float angle) {  
        float ang = angle * Mathf.Deg2Rad;
        Vector3 pos = new Vector3(Mathf.Sin(ang), Mathf.Cos(ang), 0);
        return pos * radius;
    }

    void  UpdateBeam (){
        if(startObj != null)
            transform.position = startObj.position;
 
        startPos = transform.position; //Start position defined by the position of the game object this is applied to
 
        if(endObj != null)
            endPos = endObj.position;
 
        //Update the width
        float widthDelta = maxMult <= 1 ? 0 : (maxWidth - minWidth) / (maxMult - 1);
        if(updateSize) {
            float width = minWidth + widthDelta * (widthMult - 1);
            this.line.SetWidth(width, width);
        }
 
        //If we have chain nodes, use those positions instead of the start and end position
        float length = 0;
        if( chainNodes.Length > 1 ) {
          
            int count = chainNodes.Length;
            this.line.SetVertexCount(count);
            // Spreads the nodes evenly over 180 degrees, e.g. four nodes sit at 0, 60, 120 and
            // 180; the arc has radius 2 with x halved, so it is 1 wide and 4 tall.
            float anglechain = 180 / (count - 1);
            for (int i = 0; i < count; i++) {

           
                if(autoArc) {
                    Vector2 point = PointOnArc(2f,i * anglechain);
                    point.x *= 0.5f;
                    chainNodes[i].localPosition = point;
                }
                this.line.SetPosition(i, chainNodes[i].position);
                if(i > 0)
                    length += (chainNodes[i-1].position - chainNodes[i].position).magnitude;
            }
        }
        else {
            this.line.SetVertexCount(2);
            line.SetPosition(0, startPos);
            line.SetPosition(1, endPos);
            length = (startPos - endPos).magnitude;
        }
        if(impact != null)
            impact.transform.position = endPos;
 
        //Set the texture to be tiled correctly (Depends on the length of the the line)
        line.sharedMaterial.mainTextureScale = (new Vector2(length/textureLengthScale, 1f));
 
        //Scroll the texture
        line.sharedMaterial.mainTextureOffset -= new Vector2(Time.deltaTime * textureScrollSpeed, 0f);
    }
}
