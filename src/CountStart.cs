/*
 * Whenever this object is enabled, waits one second and then counts down from countdownTime in the
 * countDown text, one second per number. It then hides the timer, mini image and joystick, shows
 * the success image and disables itself.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class CountStart : MonoBehaviour
{
    public Text countDown;               
    public int countdownTime = 5;      
    public GameObject Start_Timer;       
    public GameObject IMG_Mini;          
    public GameObject joystick;          
    public GameObject IMG_Success;       

    void OnEnable()
    {
        if (countDown != null)
        {
            countDown.text = countdownTime.ToString();
        }

        StartCoroutine(DelayedStartCountdown());
    }

    IEnumerator DelayedStartCountdown()
    {
        yield return new WaitForSeconds(1f);
        yield return StartCoroutine(StartCountdown());
    }

    IEnumerator StartCountdown()
    {
        // With the default 5 the text shows 5, 4, 3, 2, 1. Zero or a negative value goes straight
        // to the panel swap.
        for (int currentTime = countdownTime; currentTime > 0; currentTime--)
        {
            if (countDown != null)
            {
                countDown.text = currentTime.ToString();
            }
            yield return new WaitForSeconds(1f);
        }

        // The four panel references must be assigned whenever countDown is, since they are used
        // without their own checks.
        if (countDown != null)
        {
            Start_Timer.SetActive(false);  
            IMG_Mini.SetActive(false);    
            joystick.SetActive(false);     
            IMG_Success.SetActive(true);   
        }
        gameObject.SetActive(false);
    }
}
