/*
 * Saves the start position and rotation; Resets snaps the object back to them, as PlayerManagers
 * does on a "Wall" contact.
 */
using UnityEngine;

public class ResetPos : MonoBehaviour
{
    private Vector3 pos;
    private Quaternion rot;

    void Start()
    {
       pos = gameObject.transform.position;
        rot = gameObject.transform.rotation;
    }

    public void Resets()
    {
        transform.position = pos;
        transform.rotation = rot;
    }
}
