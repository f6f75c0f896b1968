/*
 * Plain holder of four auto-properties that reference UI Text elements; it has no behaviour of its
 * own.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextBase {
    public Text txt1
    {
        get;
        set;
    }

    public Text txtNameheroes
    {
        get;
        set;
    }
    public Text txtPowerHeroes
    {
        get;
        set;
    }
    public Text txtCost
    {
        get;
        set;
    }
}
