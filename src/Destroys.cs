/*
 * Two seconds after Start, destroys this object and switches on target if it is assigned. Unity
 * defers destruction to the end of the frame, so both steps happen.
 */
using UnityEngine;

public class Destroys : MonoBehaviour
{
    public GameObject target;
    private void Start()
    {
        Invoke("Time", 2f);   
    }

    void Time()
    {
        Destroy(this.gameObject);
        if(target != null)
        {
            target.SetActive(true);
            return;
        }
    }
}
