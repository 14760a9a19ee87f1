/*
 * Drives the player from input. W or joystick buttons 12, 14 and 16 start motion at speed, and S
 * or releasing those buttons stops it. The Horizontal axis turns the body around y at turnSpeed,
 * with x and z held at rotationX and rotationZ. The handle eases toward a tilt matching the turn
 * input, and a trigger tagged Target shows fadeIn.
 */
using UnityEngine;

public class PlayerHandle : MonoBehaviour
{
    public float speed;
    public float turnSpeed;
    public float handleSpeed;
    public GameObject fadeIn;
    public GameObject handle;
    public float rotationX;
    public float rotationZ;

    private float handleRotX;
    private float vertical;
    private float currentYRotation;
    private void Start()
    {
        Invoke("DelayContry", 0.1f);
        // Yaw is accumulated in this field instead of being read back from the transform, so it is
        // not rewrapped each frame.
        currentYRotation = transform.rotation.eulerAngles.y;
    }

    void Update()
    {
        Move();
        Turn();
    }

    void Move()
    {
        if(Input.GetKeyUp(KeyCode.JoystickButton12) || Input.GetKeyUp(KeyCode.JoystickButton14) || Input.GetKeyUp(KeyCode.JoystickButton16) || Input.GetKeyDown(KeyCode.S)) 
        {
            vertical = 0f;
            print("Stop");
        }
        else if(Input.GetKeyDown(KeyCode.JoystickButton12) || Input.GetKeyDown(KeyCode.JoystickButton14) || Input.GetKeyDown(KeyCode.JoystickButton16) || Input.GetKeyDown(KeyCode.W))
        {
            // Motion runs along the local y axis rather than z, and the -1 sets which way along
            // it.
            vertical = -1f;
            print("back");
        }

        Vector3 forwardDirection = new Vector3(0f, vertical, 0f);
        Vector3 worldMove = transform.TransformDirection(forwardDirection).normalized * speed * Time.deltaTime;
        transform.position += worldMove;
    }
    void Turn()
    {
        float horizontal = Input.GetAxis("Horizontal");
        currentYRotation += horizontal * turnSpeed * Time.deltaTime;

        transform.rotation = Quaternion.Euler(rotationX, currentYRotation, rotationZ);

        handleRotX = horizontal * turnSpeed * Time.deltaTime;
        Quaternion targetAngle = Quaternion.Euler(handleRotX, rotationZ, 0f);
        handle.transform.rotation = Quaternion.Slerp(handle.transform.rotation, targetAngle, Time.deltaTime * handleSpeed);
    }

    void FixedRotX()
    {
        Vector3 currentRot = transform.rotation.eulerAngles;
        currentRot.x = rotationX;
        transform.rotation = Quaternion.Euler(currentRot);
    }
    void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Target"))
        {
            fadeIn.SetActive(true);
            print("GOOD");
        }
    }
}
