/*
 * Each LateUpdate aims the camera at a point offset.z behind and offset.y above the target, along
 * the target's forward. It eases position and rotation toward it, with x eased more slowly by
 * dividing by horizontalLag.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour
{
    public Transform target;
    public Vector3 offset = new Vector3(0f, 7.5f, 23f); 
    public float followSpeed = 100f; 
    public float horizontalLag = 2f;

    void LateUpdate()
    {
        Vector3 targetPosition = target.position - target.forward * offset.z + Vector3.up * offset.y;

        targetPosition.x = Mathf.Lerp(transform.position.x, targetPosition.x, followSpeed * Time.deltaTime / horizontalLag);

        // Lerp clamps its factor to 1. With followSpeed 100 at 60 fps the factor is about 1.67, so
        // the camera effectively snaps into place.
        transform.position = Vector3.Lerp(transform.position, targetPosition, followSpeed * Time.deltaTime);

        Quaternion targetRotation = Quaternion.LookRotation(target.forward);
        transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, followSpeed * Time.deltaTime);
    }
}
