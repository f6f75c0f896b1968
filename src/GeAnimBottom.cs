/*
 * Runs the same enter or exit animation, children included, on each GEAnim in lstAnim, in array
 * order.
 */
using UnityEngine;
using Core.UI;

public class GeAnimBottom : MonoBehaviour
{
    [SerializeField]
    GEAnim[] lstAnim;

    public void MoveIn()
    {
        for (int i = 0; i < lstAnim.Length; i++)
        {
            lstAnim[i].MoveIn(eGUIMove.SelfAndChildren);
        }
    }

    public void MoveOut()
    {
        for (int i = 0; i < lstAnim.Length; i++)
        {
            lstAnim[i].MoveOut(eGUIMove.SelfAndChildren);
        }
    }
}
