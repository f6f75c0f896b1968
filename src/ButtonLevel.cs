using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class ButtonLevel : ButtonBase
{

    public int idbtn;
    public Image[] imgCount;
    /// <summary>
    /// Activates every count image regardless of state, then marks the button open.
    /// </summary>
    public override void Open()
    {
        var items = imgCount.Where(item => !imgBtn.gameObject.activeInHierarchy);
        foreach (var item2 in imgCount)
        {
            item2.gameObject.SetActive(true);
        }
        base.Open();
    }
}
