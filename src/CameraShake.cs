/*
 * Shakes a transform around a rest position while the shake value is above zero, then puts it
 * back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Transform camTransform;

    // Amount to shake this frame.
    public float shakeAmount = 0.7f;
    public float shake;

    // Original position of camera.
    private Vector3 originalPos;

    public float decreaseFactor = 1.0f;
    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // The rest position is captured each time the component is enabled.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shake > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // Example: with shake at 0.5 and decreaseFactor at 1, the shake lasts about half a
            // second.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
