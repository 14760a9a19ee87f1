/*
 * Pushes this object's Rigidbody toward the object named "Target" with a constant force on every
 * physics step. The object therefore keeps speeding up and can overshoot, unlike movement that
 * sets the position directly.
 */
using UnityEngine;

public class RollingObject : MonoBehaviour
{
    public float speed = 5f;
    private Transform target;
    private Rigidbody rb;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // If no object is named "Target", Find returns null and reading transform throws; a
        // Rigidbody must also be on this object.
        target = GameObject.Find("Target").transform;
        print(target.gameObject.name);
    }

    void FixedUpdate()
    {
        if (target != null)
        {
            MoveTowardsTarget();
        }
    }

    void MoveTowardsTarget()
    {
        // 목표물 방향 계산
        Vector3 direction = (target.position - transform.position).normalized;

        // Rigidbody에 힘 추가
        rb.AddForce(direction * speed, ForceMode.Force);
    }
}
