/*
 * Turns this object to face target each frame, when one is assigned.
 */
using UnityEngine;

public class NavigationSystem : MonoBehaviour
{
    public Transform target;
    void Update()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}
