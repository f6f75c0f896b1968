/*
 * Shrinks a health bar sprite toward its left end: the scale follows the percent, and the position
 * shifts so the left edge stays near -0.16.
 */
using UnityEngine;

public class HPBar : MonoBehaviour
{
    public SpriteRenderer m_CurrentHpBar;

    public float m_CurrentPercent = 100f;

    public void SetCurrentPercentHP(float per)
    {
        m_CurrentPercent = per;
        float ratio = per / 100f;
        float barWidth = 0.32f;
        float leftX = -barWidth / 2f;
        float centerX = 0f;
        // At 50%, posX is -0.16 + 0.16 * 0.5 = -0.08 with half scale, which holds that edge for a
        // sprite 0.32 units wide.
        float posX = leftX + (centerX - leftX) * ratio;
        m_CurrentHpBar.transform.localPosition = new Vector3(posX, 0f, 0f);
        m_CurrentHpBar.transform.localScale = new Vector3(ratio, 1f, 1f);
    }
}
