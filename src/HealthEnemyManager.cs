/*
 * Holds inspector-set health and mana figures for three waves plus a maximum health, exposed
 * through instance, which Awake overwrites.
 */
using UnityEngine;

public class HealthEnemyManager : MonoBehaviour
{
    public static HealthEnemyManager instance;
    
    public float HealthWave1;
    public float HealthWave2;
    public float HealthWave3;
    public float ManaWave1;
    public float ManaWave2;
    public float ManaWave3;
    public float HealthMax;

    private void Awake()
    {
        instance = this;
    }
}
