/*
 * Turns toward the object named "Target" and moves straight at it at a fixed speed. MoveTowards
 * limits each step to the remaining distance, so the object stops exactly on the target.
 */
using UnityEngine;

public class MovingToTargets : MonoBehaviour
{
    [SerializeField] private GameObject target; // 따라갈 대상
    public float speed = 5f; // 이동 속도
    public float rotationSpeed = 2f; // 회전 속도

    void Start()
    {
        

         // This replaces any target set in the inspector; if no object is named "Target", target
         // becomes null and Update does nothing.
         target = GameObject.Find("Target");
        
    }

    void Update()
    {
        if (target != null)
        {
            // 대상의 방향으로 회전
            if (target.transform.position != transform.position)
            {
                // The position check above keeps LookRotation from getting a zero direction once
                // the object sits on the target.
                Quaternion targetRotation = Quaternion.LookRotation(target.transform.position - transform.position);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotationSpeed * Time.deltaTime);
            }

            // 대상 방향으로 이동
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
        }
    }
}
