using UnityEngine;

/// <summary>
/// The hero shop's scroll of transform levels: cell index i holds level i + 1. Going to a cell
/// makes it the shop's Cellindex and shows that level in the shop.
/// </summary>
public class SScrollView : MonoBehaviour
{
    public FormShopHeroes formShop;

    public void GoToIndex(int index)
    {
        formShop.Cellindex = index;
        formShop.SetInforTransform(index + 1);
    }

    public void ResetPosition()
    {
        formShop.Cellindex = 0;
    }

    public void ResetOn()
    {
        GoToIndex(0);
    }
}
