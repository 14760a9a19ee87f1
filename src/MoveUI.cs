/*
 * Mirrors the player's movement along world Z as sideways movement of a UI ship icon. Each frame
 * the icon moves right by the Z change since the last frame times playerSpeed, so moving backward
 * moves it left. For example, a Z change of 0.5 with playerSpeed 20 moves the icon 10 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveUI : MonoBehaviour
{
    public GameObject player;
    public Image ship;
    public float playerSpeed;
    private float prePlayerPos;
    private void Start()
    {
        prePlayerPos = player.transform.position.z;
    }


    void Update()
    {
        MoveShipUI();
    }

    void MoveShipUI()
    {
        float currentPlayerPos = player.transform.position.z;
        float distance = currentPlayerPos - prePlayerPos;

        ship.transform.Translate(Vector3.right * distance * playerSpeed);

        prePlayerPos = currentPlayerPos;
    }
}
