/*
 * Level button whose Open shows every imgCount image, then marks itself open through ButtonBase.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLevel : ButtonBase
{

    public int idbtn;
    public Image[] imgCount;
    public override void Open()
    {
        foreach (var item in imgCount)
        {
            item.gameObject.SetActive(true);
        }
        base.Open();
    }
}
