using UnityEngine;

/// <summary>
/// Keeps the offset and relative rotation to aObject from Start, easing toward them each frame.
/// </summary>
public class FollowObject : MonoBehaviour
{
    public GameObject aObject; // A 오브젝트
    public float moveSpeed = 5f; // 이동 속도
    public float rotationSpeed = 5f; // 회전 속도

    private Vector3 initialOffset; // 초기 간격
    private Quaternion initialRotationOffset; // 초기 회전 간격

    void Start()
    {
        // B 오브젝트와 A 오브젝트 간의 초기 간격 계산
        initialOffset = transform.position - aObject.transform.position;

        // B 오브젝트와 A 오브젝트 간의 초기 회전 간격 저장
        initialRotationOffset = Quaternion.Inverse(aObject.transform.rotation) * transform.rotation;
    }

    void Update()
    {
       
        {
            // 현재 간격을 유지하면서 이동
            transform.position = Vector3.Lerp(transform.position, aObject.transform.position + initialOffset, moveSpeed * Time.deltaTime);

            // 회전 간격을 유지하면서 회전 동기화
            transform.rotation = Quaternion.Slerp(transform.rotation, aObject.transform.rotation * initialRotationOffset, rotationSpeed * Time.deltaTime);
        }
    }
}
