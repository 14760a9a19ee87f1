/*
 * On Fire1 or joystick button 5, casts a ray from fpsCam along its view up to range. Only when the
 * ray hits a collider does it spawn bullets, at playerPos with playerPos's rotation rather than at
 * the hit point.
 */
using UnityEngine;

public class Shout : MonoBehaviour
{
    public Camera fpsCam;
    public float range = 20f;
    public GameObject bullets;
    public Transform playerPos;

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Shoots();
        }else if (Input.GetKeyDown(KeyCode.JoystickButton5))
        {
            Shoots();
        }
    }

    void Shoots()
    {
        Vector3 rayOrigin = fpsCam.transform.position;
        RaycastHit hit;
        Vector3 rayDirection = fpsCam.transform.forward;

        
        if (Physics.Raycast(rayOrigin, rayDirection, out hit, range))
        {
            if (bullets != null)
            {
                Instantiate(bullets, playerPos.position, playerPos.rotation);
            }
        }
    }

}
