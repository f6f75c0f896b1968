/*
 * Holds the numbers 1 to 20 in a fixed array and serves them as strings by index, with their
 * count, through a static Instance.
 */
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

public class ListBank : MonoBehaviour {

    public static ListBank Instance;
    int[] contents = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15 ,16 ,17 ,18 ,19 ,20};
    void Awake()
    {
        Instance = this;
    }
    public string  getListContent(int index)
    {
        return contents[index].ToString();
    }
    public int getListLength()
    {
        return contents.Length;
    }
}
