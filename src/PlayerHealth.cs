/*
 * A plain holder for maximum and current health. The properties store whatever is assigned, with
 * no clamping.
 */
using UnityEngine;
using UnityEngine.Events;


public class PlayerHealth : MonoBehaviour
{
    #region Variable
    int _healthMax, _currentHealth;
    #endregion

    #region Properties
    public int HealthMax
    {
        get { return _healthMax; }
        set { _healthMax = value; }
    }

    public int HealthCurrent
    {
        get { return _currentHealth; }
        set { _currentHealth = value; }
    }
    #endregion
}
