/*
 * Spins plants[0] about its local X axis and plants[1] about its local Y axis at Rotspeed degrees
 * per second; both collections need at least two entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlantRot : MonoBehaviour
{
    public List<GameObject> plants = new List<GameObject>();
    public float[] Rotspeed;
   
    void Update()
    {
        plants[0].transform.Rotate(Rotspeed[0] * Time.deltaTime,0,0 );
    
        plants[1].transform.Rotate(0, Rotspeed[1] * Time.deltaTime, 0);
    }
}
