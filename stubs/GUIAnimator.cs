// Stand-in for the GUI Animator plug-in (GEAnim, GEAnimSystem, eGUIMove): MoveIn shows the element
// and MoveOut leaves it as it is; EnableButton turns a button's interaction on or off.
using UnityEngine;
using UnityEngine.UI;

public enum eGUIMove { Self, SelfAndChildren }

public class GEAnim : MonoBehaviour
{
    public bool movedIn;
    public void MoveIn(eGUIMove move) { movedIn = true; gameObject.SetActive(true); }
    public void MoveOut(eGUIMove move) { movedIn = false; }
}

public class GEAnimSystem : MonoBehaviour
{
    static GEAnimSystem instance;
    public static GEAnimSystem Instance
    {
        get { return instance != null ? instance : instance = new GameObject("GEAnimSystem").AddComponent<GEAnimSystem>(); }
    }
    public void EnableButton(Transform trans, bool enable)
    {
        var button = trans.GetComponent<Button>();
        if (button != null) button.interactable = enable;
    }
}
