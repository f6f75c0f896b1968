/*
 * Animates the home screen's elements in and out, grouped by screen edge. MoveIn and MoveOut make
 * one GEAnim call per serialized field, with the same mode in both directions. The hero image,
 * mode scroll and settings move with their children. The mode arrows, logo and every right-side
 * and bottom button move alone.
 */
using Core.UI;
using UnityEngine;

public class GEAnimHome : MonoBehaviour
{
    [SerializeField][Header("LEFT ANIM")][Space(10)]
    private GEAnim img_Heroes;
    [SerializeField]
    private GEAnim scrollSelectMode;
    [SerializeField]
    private GEAnim btnNextMode;
    [SerializeField]
    private GEAnim btnPreMode;

    [SerializeField][Header("TOP ANIM")][Space(10)]
    private GEAnim img_Logo;
    [SerializeField]
    private GEAnim setting;

    [SerializeField][Header("RIGHT ANIM")]
    private GEAnim btnPlay;
    [SerializeField]
    private GEAnim btnCoins;
    [SerializeField]
    private GEAnim btnFreeCoin;
    [SerializeField]
    private GEAnim btnShop;

    [SerializeField][Header("BOTTOM ANIM")][Space(10)]
    private GEAnim btnAchie;
    [SerializeField]
    private GEAnim btnMoreGame;
    [SerializeField]
    private GEAnim spinWheel;
    [SerializeField]
    private GEAnim btnLB;
    [SerializeField]
    private GEAnim btnVip;


    /// <summary>
    /// Each call starts its own GEAnim, left group first, then top, right and bottom.
    /// </summary>
    public void MoveIn()
    {
        //  LEFT
        img_Heroes.MoveIn(eGUIMove.SelfAndChildren);
        scrollSelectMode.MoveIn(eGUIMove.SelfAndChildren);
        this.btnNextMode.MoveIn(eGUIMove.Self);
        this.btnPreMode.MoveIn(eGUIMove.Self);

        //   TOP
        img_Logo.MoveIn(eGUIMove.Self);
        setting.MoveIn(eGUIMove.SelfAndChildren);

        //   RIGHT
        btnPlay.MoveIn(eGUIMove.Self);
        btnCoins.MoveIn(eGUIMove.Self);
        btnFreeCoin.MoveIn(eGUIMove.Self);
        btnShop.MoveIn(eGUIMove.Self);

        // Bottom
        btnAchie.MoveIn(eGUIMove.Self);
        btnMoreGame.MoveIn(eGUIMove.Self);
        spinWheel.MoveIn(eGUIMove.Self);
        btnLB.MoveIn(eGUIMove.Self);
        btnVip.MoveIn(eGUIMove.Self);
    }

    /// <summary>
    /// Mirrors MoveIn, so changing the mode of one element means changing both methods.
    /// </summary>
    public void MoveOut()
    {
        img_Heroes.MoveOut(eGUIMove.SelfAndChildren);
        scrollSelectMode.MoveOut(eGUIMove.SelfAndChildren);
        this.btnNextMode.MoveOut(eGUIMove.Self);
        this.btnPreMode.MoveOut(eGUIMove.Self);

        //   TOP
        img_Logo.MoveOut(eGUIMove.Self);
        setting.MoveOut(eGUIMove.SelfAndChildren);

        //   RIGHT
        btnPlay.MoveOut(eGUIMove.Self);
        btnCoins.MoveOut(eGUIMove.Self);
        btnFreeCoin.MoveOut(eGUIMove.Self);
        btnShop.MoveOut(eGUIMove.Self);

        // Bottom
        btnAchie.MoveOut(eGUIMove.Self);
        btnMoreGame.MoveOut(eGUIMove.Self);
        spinWheel.MoveOut(eGUIMove.Self);
        btnLB.MoveOut(eGUIMove.Self);
        btnVip.MoveOut(eGUIMove.Self);
    }
}
