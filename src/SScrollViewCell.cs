using UnityEngine;

/// <summary>
/// One cell of the hero shop's scroll; lstSpriVegeta holds the second hero's picture of each level.
/// </summary>
public class SScrollViewCell : MonoBehaviour
{
    public Sprite[] lstSpriVegeta;
}
