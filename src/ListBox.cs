/*
 * A drag moves the box through updatePosition directly, while unitMove and setSlidingDistance only
 * arm a slide that Update then spreads over frames. Each wrap past a bound shifts contentID by the
 * box count, modulo ListBank's length, and refreshes the shown text.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One box of ListPositionCtrl's circular list: it moves with the drag, slides for a number of
/// frames, and wraps to the other end past a bound, taking the next content from ListBank.
/// </summary>
public class ListBox : MonoBehaviour
{
    public int listBoxID;
    public int contentID;
    public Text content;
    public bool keepSliding;

    Vector3 slidingDistance;
    int slidingFrames;

    void Start()
    {
        contentID = listBoxID;
        UpdateBox();
    }

    void Update()
    {
        if (keepSliding && slidingFrames > 0)
        {
            // Each frame moves by the remaining distance over the frames left and then subtracts
            // that, so the steps are equal: 30 units over 3 frames moves 10, then 20/2 = 10, then
            // 10/1 = 10.
            updatePosition(slidingDistance / slidingFrames);
            slidingDistance -= slidingDistance / slidingFrames;
            slidingFrames--;
            if (slidingFrames == 0)
            {
                keepSliding = false;
            }
        }
    }

    public void setSlidingDistance(Vector3 distance, int frames)
    {
        keepSliding = true;
        slidingDistance = distance;
        slidingFrames = frames;
    }

    public void unitMove(int unit, bool upperDir)
    {
        // Only the axis of the list's direction is kept, so a diagonal unit step moves the box
        // along one axis only.
        Vector2 step = ListPositionCtrl.Instance.unitPos_L * unit;
        if (ListPositionCtrl.Instance.direction == ListPositionCtrl.Direction.HORIZONTAL)
        {
            step.y = 0;
        }
        else
        {
            step.x = 0;
        }
        setSlidingDistance(upperDir ? (Vector3)step : -(Vector3)step, ListPositionCtrl.Instance.slidingFrames);
    }

    public void updatePosition(Vector3 delta)
    {
        ListPositionCtrl ctrl = ListPositionCtrl.Instance;
        Vector3 pos = transform.localPosition + delta;
        bool horizontal = ctrl.direction == ListPositionCtrl.Direction.HORIZONTAL;
        float value = horizontal ? pos.x : pos.y;
        float lower = horizontal ? ctrl.lowerBoundPos_L.x : ctrl.lowerBoundPos_L.y;
        float upper = horizontal ? ctrl.upperBoundPos_L.x : ctrl.upperBoundPos_L.y;
        int length = ctrl.listBoxes.Length;
        if (value > upper)
        {
            value -= upper - lower;
            contentID = (contentID + length) % ListBank.Instance.getListLength();
            UpdateBox();
        }
        else if (value < lower)
        {
            value += upper - lower;
            // Adding the list length times the box count keeps the left side non-negative before
            // the modulo, because C# % keeps the sign. With 10 items and 4 boxes, contentID 1
            // becomes (1 - 4 + 40) % 10 = 7.
            contentID = (contentID - length + ListBank.Instance.getListLength() * length) % ListBank.Instance.getListLength();
            UpdateBox();
        }
        if (horizontal)
        {
            pos.x = value;
        }
        else
        {
            pos.y = value;
        }
        transform.localPosition = pos;
    }

    public void UpdateBox()
    {
        if (content != null)
        {
            content.text = ListBank.Instance.getListContent(contentID);
        }
    }
}
