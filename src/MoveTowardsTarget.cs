/*
 * Each frame, moves this object at moveSpeed toward a point distanceFromPlayer ahead of the player
 * along the player's facing. It also turns smoothly to face target. Nothing happens unless both
 * transforms are set.
 */
using UnityEngine;

public class MoveTowardsTarget : MonoBehaviour
{
    public Transform target;
    public Transform player;
    public float distanceFromPlayer = 2.0f;
    public float moveSpeed = 3f;
    public float rotationSpeed = 5f;

    void Update()
    {
        if (target != null && player != null)
        {
            Vector3 forwardDirection = player.forward;

            Vector3 newPosition = player.position + forwardDirection * distanceFromPlayer;

            transform.position = Vector3.MoveTowards(transform.position, newPosition, moveSpeed * Time.deltaTime);

            Vector3 direction = target.position - transform.position;
            // LookRotation needs a nonzero vector, so rotation is skipped when the object sits
            // exactly on the target.
            if (direction != Vector3.zero)
            {
                Quaternion targetRotation = Quaternion.LookRotation(direction);
                transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime * rotationSpeed);
            }
        }
    }
}
