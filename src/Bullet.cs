/*
 * Moves the object forward along its local z axis every frame; when it hits a trigger tagged
 * Meteo, it spawns the particle prefab there and destroys both objects.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float bulletSpeed;
    public GameObject particle;
    void Update()
    {
        Move();
    }

    void Move()
    {
        transform.Translate(0f, 0f, bulletSpeed * Time.deltaTime);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.CompareTag("Meteo"))
        {
            Instantiate(particle, other.transform.position, Quaternion.identity);
            Destroy(other.gameObject);
            Destroy(this.gameObject);
        }
    }
}
