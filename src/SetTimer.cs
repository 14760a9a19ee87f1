/*
 * Hides jupiter 3 seconds after each time this object is enabled.
 */
using UnityEngine;

public class SetTimer : MonoBehaviour
{
    public GameObject jupiter;
    private void OnEnable()
    {
        Invoke("Timer", 3f);
    }

    void Timer()
    {
       jupiter.SetActive(false);
    }
}
