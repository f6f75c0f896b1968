/*
 * Moves the lucky wheel, together with its children, in or out through one GEAnim.
 */
using Core.UI;
using UnityEngine;

public class GEAnimSpin : MonoBehaviour
{
    [SerializeField]
    private GEAnim luckywheel;

    public void MoveIn()
    {
        luckywheel.MoveIn(eGUIMove.SelfAndChildren);
    }

    public void MoveOut()
    {
        luckywheel.MoveOut(eGUIMove.SelfAndChildren);
    }
}
