/*
 * While toGoMars is true, walks the NPC toward target, setting the isWalk trigger and turning and
 * moving it each frame. Touching a collider tagged Target clears the flag and sets toIdle.
 * TalkGroup sets toGoMars after its last talk entry.
 */
using UnityEngine;

public class NPCManager : MonoBehaviour
{
    public bool toGoMars;
    public float activationInterval = 1.0f;
    public float speed;
    public float rotSpeed;
    public Transform target;
    Animator anim;

    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        toGoMars = false;
    }

    void Update()
    {
        if(toGoMars == true)
        {
            anim.SetTrigger("isWalk");
            MoveTowardsTarget();
        }
    }

    void MoveTowardsTarget()
    {
        if(target != null)
        {
            // The direction is normalized, so movement per second equals speed whatever the
            // distance.
            Vector3 targetDirection = (target.position - transform.position).normalized;

            Vector3 movement = targetDirection * speed * Time.deltaTime;

            Quaternion targetRotation = Quaternion.LookRotation(targetDirection);
            transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, rotSpeed * Time.deltaTime);

            transform.Translate(movement, Space.World);
        }
    }

    void OnCollisionStay(Collision other)
    {
        if(other.gameObject.CompareTag("Target"))
        {
            toGoMars = false;
            anim.SetTrigger("toIdle");
            print("닿음");
        }
    }
}
