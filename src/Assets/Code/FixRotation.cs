/*
 * Holds its object at the rotation it had at Awake, every frame.
 */
using UnityEngine;

public class FixRotation : MonoBehaviour
{
    private Quaternion rotation;

    private void Awake()
    {
        rotation = transform.rotation;
    }

    private void Update()
    {
        transform.rotation = rotation;
    }
}
