using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Floating damage numbers: a copy of txtDame rises from the point and goes away.
/// </summary>
public class TextRenderUGUI : MonoBehaviour
{
    public Text txtDame;
    public float timeLive = 0.8f;

    public void InstanceObject(int dame, Transform point)
    {
        Text txt = Instantiate(txtDame, point.position, Quaternion.identity, transform);
        txt.gameObject.SetActive(true);
        txt.text = string.Empty + dame;
        txt.transform.DOMove(point.position + Vector3.up, timeLive).SetEase(Ease.Linear);
        Destroy(txt.gameObject, timeLive);
    }
}
