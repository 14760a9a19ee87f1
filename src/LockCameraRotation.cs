/*
 * Saves the rotation at start and writes it back every frame, undoing any rotation from parents or
 * other scripts.
 */
using UnityEngine;

public class LockCameraRotation : MonoBehaviour
{
    private Quaternion initialRotation;

    void Start()
    {
        initialRotation = transform.rotation;
    }

    void Update()
    {
        transform.rotation = initialRotation;
    }
}
