/*
 * Records the player's starting pose. When the player leaves this trigger, it is put back there
 * and OutPlayZone is shown. The warning is hidden three seconds after the player enters again.
 */
using UnityEngine;

public class PlayZone : MonoBehaviour
{
    public GameObject player;
    public GameObject OutPlayZone;
    private Vector3 playerPos;
    private Quaternion playerRot;

    private void Start()
    {
        playerPos = player.transform.position;
        playerRot = player.transform.rotation;
    }   
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            player.transform.position = playerPos;
            player.transform.rotation = playerRot;
            OutPlayZone.SetActive(true);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            Invoke("Delay", 3f);
        }
    }

    void Delay()
    {
        OutPlayZone.SetActive(false);
    }
}
