using UnityEngine;

/// <summary>
/// Heads toward target, speeding up by acceleration each second and spinning as it goes.
/// </summary>
public class RollingBallTowardsTarget : MonoBehaviour
{
    public Transform target; // 목표 오브젝트
    public float initialSpeed = 2f; // 초기 속도
    public float acceleration = 0.5f; // 가속도
    public float rotationSpeed = 150f; // 구르는 속도
    
    private float currentSpeed;

    void Start()
    {
        
        currentSpeed = initialSpeed;
    }

    void Update()
    {
        // 대상 방향 계산
        Vector3 direction = (target.position - transform.position).normalized;

        // 점점 빨라지는 효과
        currentSpeed += acceleration * Time.deltaTime;

        // 공 이동
        transform.position += direction * currentSpeed * Time.deltaTime;

        // 공을 앞으로 지속적으로 구르는 회전 효과
        transform.Rotate(Vector3.up * rotationSpeed * Time.deltaTime, Space.World); // Y축 굴림
        transform.Rotate(Vector3.right * rotationSpeed * Time.deltaTime, Space.Self); // X축 굴림

        // 목표에 도달했는지 확인
        if (Vector3.Distance(transform.position, target.position) < 0.5f)
        {
            Debug.Log("Meteor reached the spaceship!");
            OnHitTarget();
        }
    }

    void OnHitTarget()
    {
        Debug.Log("Collision effects can be added here (e.g., explosion, damage).");
    }
}
