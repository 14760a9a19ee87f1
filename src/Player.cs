/*
 * Drives a Rigidbody ship from keyboard and joystick each frame. Gear inputs pick a pitch pose,
 * Space or the shoulder buttons toggle a speed boost, and the Horizontal axis yaws, rolls and
 * pushes the ship sideways. The ship moves forward only while isGear is true, which this class
 * reads but never sets. Trigger contacts cost score and blink the ship red for "Meteo_1", reset it
 * to its start pose for "Plant", and show fadeIn for "Target".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    public float speed = 10f;
    public float horizontal;
    public GameObject boostParticle;
    public GameObject goPaticle;
    public float turnSpeed = 60f;
    public float driftFactor = 0.95f;
    public float acceleration = 10f;
    public float boostMultiplier = 4f;
    public float boostDuration = 3f;

    public GameObject fadeIn;
    public GameObject[] boosterIMG;
    public bool isBoosting = false;
    private float boostTimeLeft = 0f;
    private int boostCount = 0;
    private Rigidbody rb;
    private float initialXRotation;
    public float vertical;
    public float updownSpeed = 10f;
    public float blinkDuration = 1f; // 깜박이는 시간
    public float blinkInterval = 0.1f; // 깜박임 간격
    public float moveDuration = 2f;
    public float maxTiltAngle = 40f;
    public bool isGear;
    public bool checkGear;
    /// <summary>
    /// Starts true so the ship holds its initial pitch until an input picks another pose.
    /// </summary>
    private bool isStopping = true;
    private float moveTimer;

    Vector3 initialPos;
    Quaternion initialRot;
    public GameManager gameManager;
    private Renderer[] childRenderers;
    private Dictionary<Renderer, Color> originalColors = new Dictionary<Renderer, Color>();

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        // Pitch that the stop pose returns to; the other two poses offset it by 40 degrees.
        initialXRotation = transform.rotation.eulerAngles.x;

        vertical = 0;
        boostCount = 0;
        initialPos = transform.position;
        initialRot = transform.rotation;
        childRenderers = GetComponentsInChildren<Renderer>();
        foreach (var renderer in childRenderers)
        {
            // Reading renderer.material gives each renderer its own material instance, so the red
            // tint in BlinkRed does not spread to other objects that share the material.
            originalColors[renderer] = renderer.material.color;
        }

        if (boosterIMG == null || boosterIMG.Length == 0)
        {
            Debug.LogWarning("boosterIMG가 null이거나 비어 있습니다.");
        }
    }
    bool isForwarding = false;
    bool isBacking = false;
    void Update()
    {
        Move();
    }

    void Move()
    {
        float targetX = initialXRotation;

        if (isGear)
        {
            // vertical is only ever 0 or 1 here. With 0 the velocity set below is zero, which also
            // zeroes the drift force in Turn because that force scales with speed.
            vertical = 1;
        }
        else
        {
            vertical = 0;
        }

        // The three branches form one chain checked in order, so while a forward joystick button
        // is held, stop and back inputs are ignored that frame. The joystick buttons count while
        // held, but W counts only on the frame it goes down.
        if (Input.GetKey(KeyCode.JoystickButton12) ||
            Input.GetKey(KeyCode.JoystickButton14) ||
            Input.GetKey(KeyCode.JoystickButton16) ||
            Input.GetKeyDown(KeyCode.W))
        {
            isForwarding = false;
            isStopping = false;
            // This branch sets isBacking, which below raises the target pitch by 40 degrees.
            isBacking = true;
            checkGear = true;
            goPaticle.SetActive(true);
            print("Forward");
        }
        else if (Input.GetKeyUp(KeyCode.JoystickButton12) ||
        Input.GetKeyUp(KeyCode.JoystickButton14) ||
        Input.GetKeyUp(KeyCode.JoystickButton16) ||
        Input.GetKeyUp(KeyCode.JoystickButton13) ||
        Input.GetKeyUp(KeyCode.JoystickButton15) ||
        Input.GetKeyUp(KeyCode.JoystickButton17) ||
        Input.GetKeyDown(KeyCode.S))
        {
            // Releasing any of the six joystick buttons, or pressing S, returns the target pitch
            // to its initial value.
            isForwarding = false;
            isStopping = true;
            isBacking = false;
            checkGear = true;
            goPaticle.SetActive(true);
            print("Stop");
        }
        else if (Input.GetKeyDown(KeyCode.JoystickButton13) ||
       Input.GetKeyDown(KeyCode.JoystickButton15) ||
       Input.GetKeyDown(KeyCode.JoystickButton17) ||
       Input.GetKeyDown(KeyCode.X))
        {
            // This branch sets isForwarding, which below lowers the target pitch by 40 degrees.
            isForwarding = true;
            isStopping = false;
            isBacking = false;
            checkGear = true;
            goPaticle.SetActive(true); 
            print("Back");
        }
        // 스페이스 바를 누르면 속도 증가 상태 토글
        if (Input.GetKeyDown(KeyCode.Space) ||
             Input.GetKeyDown(KeyCode.JoystickButton4) ||
             Input.GetKeyDown(KeyCode.JoystickButton5) ||
            (Input.GetKeyDown(KeyCode.JoystickButton4) && Input.GetKeyDown(KeyCode.JoystickButton5)))
        {
            // boostCount flips between 0 and 1, so each press alternates StartBoost and StopBoost.
            // The images swap only when at least two are assigned. JoystickButton5 is also a fire
            // button in Shout.
            if (boostCount == 0)
            {
                StartBoost();
                boostCount++;
                if (boosterIMG != null && boosterIMG.Length > 1)
                {
                    boosterIMG[0].SetActive(false);
                    boosterIMG[1].SetActive(true);
                }
                print(boostCount);
            }
            else
            {
                StopBoost();
                if (boosterIMG != null && boosterIMG.Length > 1)
                {
                    boosterIMG[1].SetActive(false);
                    boosterIMG[0].SetActive(true);
                }
                boostCount = 0;
            }
        }

        if (isForwarding)
        {
            targetX -= 40f;
        }
        else if (isStopping)
        {
            targetX = initialXRotation; // 멈출 때 원래 각도
        }
        else if (isBacking)
        {
            targetX += 40f; // 후진 각도
        }

        // 부스트 상태에 따른 최종 속도 계산
        float currentSpeed = isBoosting ? speed * boostMultiplier : speed;

        // Velocity is assigned, not added: with speed 10 and boostMultiplier 4, a boosting ship
        // moves at 40 units per second along its facing.
        Vector3 movement = transform.forward * vertical * currentSpeed;
        rb.velocity = movement;

        // 기울기 변화에 대한 부드러운 회전
        Vector3 currentEulerAngles = transform.rotation.eulerAngles;
        // LerpAngle takes the short way around 360 degrees. A t of deltaTime*2 closes about 3% of
        // the gap per frame at 60 fps, easing the pitch toward targetX.
        float smoothX = Mathf.LerpAngle(currentEulerAngles.x, targetX, Time.deltaTime * 2);
        transform.rotation = Quaternion.Euler(smoothX, currentEulerAngles.y, currentEulerAngles.z);

        // 드리프트 효과 추가
        Turn();
    }

    void Turn()
    {
        horizontal = Input.GetAxis("Horizontal");

        // Y축 회전 (좌우 드리프트)
        float turn = horizontal * turnSpeed * Time.deltaTime;
        // Worked numbers: horizontal 1 with turnSpeed 60 yaws 60 degrees per second and aims the
        // roll at -40 degrees when maxTiltAngle is 40.
        float targetTiltAngle = -horizontal * maxTiltAngle;

        // Y축 및 Z축 회전 처리
        Vector3 eulerRotation = transform.rotation.eulerAngles;
        float turnAngle = eulerRotation.y + turn;
        float smoothTilt = Mathf.LerpAngle(eulerRotation.z, targetTiltAngle, Time.deltaTime * 2);
        transform.rotation = Quaternion.Euler(eulerRotation.x, turnAngle, smoothTilt);

        // 드리프트 효과 적용
        Vector3 driftForce = transform.right * rb.velocity.magnitude * (horizontal * driftFactor);
        // With horizontal 1, driftFactor 0.95 and a speed of 10, this adds 9.5 units/s² toward the
        // ship's right.
        rb.AddForce(driftForce, ForceMode.Acceleration);
    }

    void StartBoost()
    {
        // 부스트 시작
        if (!isBoosting)
        {
            isBoosting = true;
            boostTimeLeft = boostDuration;
            boostParticle.SetActive(true);
        }
    }

    void StopBoost()
    {
        // 부스트 종료
        isBoosting = false;
        boostParticle.SetActive(false);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Meteo_1"))
        {
            // StopAllCoroutines cancels a blink already running, so every hit restarts the blink;
            // the new blink's final pass restores the colors.
            StopAllCoroutines();
            StartCoroutine(BlinkRed());
            if (gameManager != null)
            {
                gameManager.AddScore(-50);
            }
            Destroy(other.gameObject);
        }
        else if (other.CompareTag("Plant"))
        {
            // Returns the ship to the pose captured in Start; hitZone stays visible until BlinkRed
            // finishes.
            transform.position = initialPos;
            transform.rotation = initialRot;
            hitZone.SetActive(true);

            StopAllCoroutines();
            StartCoroutine(BlinkRed());
        }
        else if (other.CompareTag("Target"))
        {
            fadeIn.SetActive(true);
            print("GoToTHEmARS");
        }
    }

    public GameObject warningSm;
    public GameObject hitZone;
    IEnumerator BlinkRed()
    {
        // Each step toggles between red and the stored colors, then waits blinkInterval. With the
        // defaults of 1 and 0.1, that is about ten steps, half of them red.
        float elapsedTime = 0f;
        bool isRed = false;

        while (elapsedTime < blinkDuration)
        {
            foreach (var renderer in childRenderers)
            {
                if (isRed)
                {
                    renderer.material.color = originalColors[renderer];
                }
                else
                {
                    renderer.material.color = Color.red;
                    warningSm.SetActive(true);
                }
            }

            isRed = !isRed;
            yield return new WaitForSeconds(blinkInterval);
            elapsedTime += blinkInterval;
        }
        // This final pass restores every renderer whatever color the last step left, then hides
        // warningSm and hitZone.
        foreach (var renderer in childRenderers)
        {
            renderer.material.color = originalColors[renderer];
            warningSm.SetActive(false);
            hitZone.SetActive(false);
        }
    }
}
