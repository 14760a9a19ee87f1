using UnityEngine;

/// <summary>
/// Orbits target around the world up axis while forcing the distance back to radius every frame.
/// </summary>
public class RotateAroundTarget : MonoBehaviour
{
    public Transform target; // 회전 기준이 될 대상
    public float rotationSpeed = 10f; // 회전 속도
    public float radius = 2f; // 공전 반경

    void Update()
    {
        if (target != null)
        {
            // 지정된 대상을 기준으로 회전
            transform.RotateAround(target.position, Vector3.up, rotationSpeed * Time.deltaTime);

            // 공전 반경을 유지
            Vector3 direction = (transform.position - target.position).normalized;
            // Keeps the distance fixed; if the object sits exactly on the target, normalized gives
            // zero and it snaps onto the target.
            transform.position = target.position + direction * radius;
        }
    }
}
