/*
 * Plays the enter and exit animations of a free-coin screen. Gold text and image move alone, while
 * the home button, form name and every action button below them (rate, like, both watch buttons
 * and spin) move with their children.
 */
using Core.UI;
using UnityEngine;

public class GEAnimFreeCoin : MonoBehaviour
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
    private GEAnim btnRate;
    [SerializeField]
    private GEAnim btnLike;
    [SerializeField]
    private GEAnim btnWatch;
    [SerializeField]
    private GEAnim btnSpin;
    [SerializeField]
    private GEAnim btnWatch2;

    /// <summary>
    /// Each call starts its own GEAnim, in declaration order, and every referenced field has to be
    /// assigned in the Inspector.
    /// </summary>
    public void MoveIn()
    {
        this.txtGold.MoveIn(eGUIMove.Self);
        this.imgGold.MoveIn(eGUIMove.Self);
        this.btnHome.MoveIn(eGUIMove.SelfAndChildren);
        this.formName.MoveIn(eGUIMove.SelfAndChildren);

        this.btnRate.MoveIn(eGUIMove.SelfAndChildren);
        this.btnLike.MoveIn(eGUIMove.SelfAndChildren);
        this.btnWatch.MoveIn(eGUIMove.SelfAndChildren);
        this.btnSpin.MoveIn(eGUIMove.SelfAndChildren);
        this.btnWatch2.MoveIn(eGUIMove.SelfAndChildren);

    }

    /// <summary>
    /// Reverses MoveIn element by element, using the same eGUIMove mode for each.
    /// </summary>
    public void MoveOut()
    {
        txtGold.MoveOut(eGUIMove.Self);
        imgGold.MoveOut(eGUIMove.Self);
        btnHome.MoveOut(eGUIMove.SelfAndChildren);
        formName.MoveOut(eGUIMove.SelfAndChildren);
        btnRate.MoveOut(eGUIMove.SelfAndChildren);
        btnLike.MoveOut(eGUIMove.SelfAndChildren);
        btnWatch.MoveOut(eGUIMove.SelfAndChildren);
        btnSpin.MoveOut(eGUIMove.SelfAndChildren);
        btnWatch2.MoveOut(eGUIMove.SelfAndChildren);
    }


}
