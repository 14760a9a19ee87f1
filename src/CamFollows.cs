/*
 * Each LateUpdate moves the camera a smoothSpeed fraction of the remaining gap to the target, then
 * faces it. The default is an eighth, and the speed depends on frame rate.
 */
using UnityEngine;

public class CamFollows : MonoBehaviour
{
    public Transform target;            
    public float smoothSpeed = 0.125f;  

    void LateUpdate()
    {
        Vector3 desiredPosition = target.position;

        Vector3 smoothedPosition = Vector3.Lerp(transform.position, desiredPosition, smoothSpeed);
        transform.position = smoothedPosition;

        transform.LookAt(target);
    }
}
