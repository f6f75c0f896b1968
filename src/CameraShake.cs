using System.Collections;
using UnityEngine;

/// <summary>
/// On the main camera: its view size in world units, and a shake that fades over its duration.
/// </summary>
public class CameraShake : MonoBehaviour
{
    public static CameraShake instance;
    public static float CAMERA_WIDTH;
    public static float CAMERA_HEIGHT;
    Vector3 posOrigin;

    void Awake()
    {
        instance = this;
        Camera cam = GetComponent<Camera>();
        CAMERA_HEIGHT = cam.orthographicSize * 2;
        CAMERA_WIDTH = CAMERA_HEIGHT * cam.aspect;
        posOrigin = transform.localPosition;
    }

    /// <summary>
    /// strength is in hundredths of a world unit.
    /// </summary>
    public void ShakeCamera(float strength, float duration)
    {
        StopAllCoroutines();
        transform.localPosition = posOrigin;
        StartCoroutine(IEShake(strength / 100f, duration));
    }

    IEnumerator IEShake(float strength, float duration)
    {
        float time = 0;
        while (time < duration)
        {
            float power = strength * (1 - time / duration);
            transform.localPosition = posOrigin + new Vector3(Random.Range(-power, power), Random.Range(-power, power), 0);
            time += Time.deltaTime;
            yield return null;
        }
        transform.localPosition = posOrigin;
    }
}
