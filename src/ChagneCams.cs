/*
 * After time seconds, swaps cameras by enabling cam[1] and disabling cam[0]. The array needs at
 * least two entries.
 */
using UnityEngine;

public class ChagneCams : MonoBehaviour
{
    public GameObject[] cam;
    public float time;
    private void Start()
    {
        Invoke("Timers", time);
    }
    private void Timers()
    { 
        cam[1].SetActive(true);
        cam[0].SetActive(false);
    }
}
