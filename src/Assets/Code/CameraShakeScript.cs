/*
 * Produces the offset CameraScript adds to the camera. Other scripts add seconds to shakeDuration;
 * while it is positive, camTransform jumps each frame to a random point within shakeAmount of
 * originalPos and the time runs down, then it settles back on originalPos.
 */
using UnityEngine;

public class CameraShakeScript : MonoBehaviour
{
    public Vector3 camTransform;
    public float shakeDuration;
    public float shakeAmount = 0.1f;
    public float decreaseFactor = 1f;

    public CameraScript camScript;

    private Vector3 originalPos;

    public void Awake()
    {
        camScript = GameObject.Find("Main Camera").GetComponent<CameraScript>();

    }
    public void OnEnable()
    {
        originalPos = camTransform;
    }

    public void Update()
    {
        camScript = GameObject.Find("Main Camera").GetComponent<CameraScript>();

        //When updated, shake the camera acording to the public variables
        if (shakeDuration > 0)
        {
            camTransform = originalPos + Random.insideUnitSphere * shakeAmount;
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform = originalPos;
        }

        // Caps the remaining time at 0.25 s, so four bullet hits of 0.075 s each give 0.25 s of
        // shake, not 0.3 s.
        if (shakeDuration >= 0.25)
        {
            shakeDuration = 0.25f;
        }
    }

}
