/*
 * Spins each child transform every frame by rotX, rotY and rotZ scaled by rotSpeed. While
 * shipLading is true it also moves ship each frame on its local axes. Update starts the movement
 * coroutine when the flag changes to true, and the coroutine ends once the flag is false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpaceRotations : MonoBehaviour
{
    public float rotSpeed;

    public float rotX;
    public float rotY;
    public float rotZ;

    public float posZ;
    public GameObject ship;
    public bool shipLading;

    Transform[] childObjects;
    bool previousShipLading;

    void Start()
    {
        // GetComponentsInChildren includes this object's own transform, which Rot skips.
        childObjects = GetComponentsInChildren<Transform>();
    }

    void Update()
    {
        if(shipLading != previousShipLading)
        {
            previousShipLading = shipLading;
            if(shipLading)
            {
                StartCoroutine(HandleShipMovement());
            }
        }
        Rot();
    }

    void Rot()
    {
        foreach (Transform child in childObjects)
        {
            if (child != transform)
            {
                child.Rotate(rotX * rotSpeed * Time.deltaTime, rotY * rotSpeed * Time.deltaTime, rotZ * rotSpeed * Time.deltaTime);
            }
        }
    }

    IEnumerator HandleShipMovement()
    {
        while (shipLading)
        {
            ship.transform.Translate(rotX * rotSpeed * Time.deltaTime, rotY * rotSpeed * Time.deltaTime, posZ * rotSpeed * Time.deltaTime);
            yield return null; // 프레임마다 대기
        }
    }
}
