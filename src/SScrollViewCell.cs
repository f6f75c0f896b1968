using UnityEngine;
using UnityEngine.UI;
using Core.UI;

/// <summary>
/// One cell of the hero shop's scroll; lstSpriVegeta holds the second hero's picture of each level.
/// </summary>
public class SScrollViewCell : MonoBehaviour
{
    public Text txt_Level;
    public Sprite[] lstSpriVegeta;

    public void UpdateContent(CellData data)
    {
        txt_Level.text = data.Message;
    }
}
