/*
 * At start, hides every object in disappears and shows appear, swapping one set of scene objects
 * for another.
 */
using UnityEngine;

public class ColliderSpaceShips : MonoBehaviour
{
    public GameObject[] disappears;
    public GameObject appear;

    void Start()
    {
        foreach (GameObject dis in disappears)
        {
            dis.SetActive(false);
        }

        appear.SetActive(true);
    }
}
