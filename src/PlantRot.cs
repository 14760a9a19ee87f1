using System.Collections.Generic;
using UnityEngine;

public class PlantRot : MonoBehaviour
{
    public List<GameObject> plants = new List<GameObject>();
    public float[] Rotspeed;
   
    void Update()
    {
        // rotation.x is a quaternion component, not an angle, so the turn rate follows the current
        // orientation.
        plants[0].transform.Rotate(plants[0].transform.rotation.x * Rotspeed[0] * Time.deltaTime,0,0 );
    
        plants[1].transform.Rotate(0, plants[1].transform.rotation.y * Rotspeed[1] * Time.deltaTime, 0);
    }
}
