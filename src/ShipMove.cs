/*
 * Moves the object forward along its local z axis each frame and hides story once its world x
 * reaches 30.
 */
using UnityEngine;

public class ShipMove : MonoBehaviour
{
    public float speed;
    public GameObject story;

    // Update is called once per frame
    void Update()
    {
        this.gameObject.transform.Translate(0, 0, speed * Time.deltaTime);

        if (transform.position.x >= 30f)
        {
            story.SetActive(false);
        }
    }
}
