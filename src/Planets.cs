/*
 * Activates the planet object once, time seconds after Start.
 */
using UnityEngine;

public class Planets : MonoBehaviour
{
    public float time;              
    public GameObject planet;      

    void Start()
    {
        Invoke("Plane", time);   
    }

    void Plane()
    {
        planet.SetActive(true);
    }
}
