/*
 * Slides the object along its local x axis each frame until it touches a trigger tagged Target,
 * which stops it and switches on elemental.
 */
using UnityEngine;

public class CamMove : MonoBehaviour
{
    public float speed;
    public GameObject elemental;
    public GameObject delete;

    // Update is called once per frame
    void Update()
    {
        Moves();
    }

    void Moves()
    {
        transform.Translate(speed * Time.deltaTime, 0, 0);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Target"))
        {
            speed = 0;
            elemental.SetActive(true);
        }
    }
}
