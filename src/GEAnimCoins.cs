/*
 * Plays the top-bar animations of a coins screen. MoveIn and MoveOut run GEAnim on the gold text
 * and image by themselves, and on the home button and form name together with their children.
 */
using Core.UI;
using UnityEngine;

public class GEAnimCoins : MonoBehaviour
{
    [SerializeField][Header("TOP AMIN")]
    private GEAnim txtGold;
    [SerializeField]
    private GEAnim imgGold;
    [SerializeField]
    private GEAnim btnHome;
    [SerializeField]
    private GEAnim formName;

    [SerializeField][Header("BOTTOM AMIN")]
    private GEAnim scroll;
   

    public void MoveIn()
    {
        this.txtGold.MoveIn(eGUIMove.Self);
        this.imgGold.MoveIn(eGUIMove.Self);
        this.btnHome.MoveIn(eGUIMove.SelfAndChildren);
        this.formName.MoveIn(eGUIMove.SelfAndChildren);
    }

    public void MoveOut()
    {
        txtGold.MoveOut(eGUIMove.Self);
        imgGold.MoveOut(eGUIMove.Self);
        btnHome.MoveOut(eGUIMove.SelfAndChildren);
        formName.MoveOut(eGUIMove.SelfAndChildren);

    }

}
