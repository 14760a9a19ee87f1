/*
 * Removes its own game object three seconds after Start runs.
 */
using UnityEngine;

public class Booms : MonoBehaviour
{
    private void Start()
    {
        Destroy(gameObject, 3f);
    }
}
