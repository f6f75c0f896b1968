/*
 * A tutorial overlay whose Open sets up different steps depending on whether a UIManager instance
 * exists. Without it, idTut 0 shows the transform button and idTut 1 shows the heroes button. With
 * it, idTut 2 starts the shop scroll step, and OnNextTransform moves on to the unlock step.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormTut : FormBase {

    public ButtonTransform btnTransform;
    public GameObject btnHeroes;
    public GameObject btnUnlock;

    public GameObject img_Che;
    public GameObject hand_Scroll;

    public Button btnClick;

    public int idTut;

    public override void Open()
    {
        if (UIManager.instance == null)
        {
            btnTransform.ChangeImgButton();
            if (idTut == 0)
            {
                btnTransform.gameObject.SetActive(true);
                // Marks the transform tutorial as seen, using the same flag that
                // FormInfor.ShowNotEnoughMana checks.
                PlayerPrefs.SetInt("tutorial_trans", 1);
            }
            if (idTut == 1)
            {
                btnTransform.gameObject.SetActive(false);
                btnHeroes.SetActive(true);
            }
        }
        else
        {
            if(idTut == 2)
            {
                // Stops the shop form from taking input while the hand prompt is shown.
                UIManager.instance.formShop.cgForm.blocksRaycasts = false;
                img_Che.SetActive(false);
                hand_Scroll.SetActive(true);
                btnClick.gameObject.SetActive(true);
            }
        }

        base.Open();
    }

    public void OnNextTransform()
    {
        // Needs UIManager.instance. It scrolls the shop to item index 2 and swaps the hand prompt
        // for the unlock button.
        UIManager.instance.formShop.scroll.GoToIndex(2);
        img_Che.SetActive(true);
        btnUnlock.SetActive(true);
        hand_Scroll.SetActive(false);
    }

    public void SetPositionBtnTransform()
    {
        if(SetAspectRatio.current.indexScreen == 6)
        {
            btnTransform.GetComponent<RectTransform>().anchoredPosition = new Vector3(61, 70, 0);
        }
    }

	public override void Close () {
		base.Close();
        if (img_Che != null)
        {
            img_Che.SetActive(false);
        }
    }
}
