/*
 * Base button holding an image and an open flag that Open sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBase : BaseGameObject
{
    public Image imgBtn;
    public bool isOpen = false;
    public virtual void Open() {
        isOpen = true;
    }
}
