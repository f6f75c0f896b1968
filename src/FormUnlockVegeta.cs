/*
 * A notice form whose Ok button plays UI sound 2 and closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FormUnlockVegeta : FormBase {

	public override void Open () {
        base.Open();
    }

    public override void Close()
    {
        base.Close();
    }

    public void Ok()
    {
        GameManager.instance.soundUI.PlayListSoundUi(2);
        Close();
    }

}
