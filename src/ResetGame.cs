/*
 * Loads the intro scene after maxIdleTime seconds with no Horizontal input. From 20 idle seconds
 * it shows a countdown panel, and any input resets both the timer and the panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResetGame : MonoBehaviour
{
    public GameObject countDown;      
    public Text countTx;          
    public float maxIdleTime = 30f;     
    private float idleTime;             
    private bool isCountdownActive;     

    void Update()
    {
        CheckMove();
    }

    void CheckMove()
    {
        if (Input.GetAxis("Horizontal") != 0f )
        {
            idleTime = 0f;
            countDown?.SetActive(false);
            isCountdownActive = false;
        }
        else
        {
            idleTime += Time.deltaTime;
            // With the default 30, the panel appears at 20 s and counts from 10.0 down to 0. If
            // maxIdleTime is 20 or less, the scene loads before the panel ever shows.
            if (idleTime >= maxIdleTime)
            {
                countDown?.SetActive(false);
                SceneManager.LoadScene("-1__INTRO__"); 
            }
            else if (idleTime >= 20f && !isCountdownActive)
            {
                isCountdownActive = true;
                countDown?.SetActive(true);
            }

            UpdateCountdown(); 
        }
    }

    void UpdateCountdown()
    {
        if (countTx != null)
        {
            // The clamp keeps the displayed time from going below 0.0.
            float remainingTime = Mathf.Clamp(maxIdleTime - idleTime, 0f, maxIdleTime);
            countTx.text = remainingTime.ToString("F1");
        }
        else
        {
            Debug.LogWarning("countTx가 null입니다.");
        }
    }
}
