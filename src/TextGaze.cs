using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down on a Text, one a second, each time it is enabled; sets isCount when the count runs
/// out.
/// </summary>
public class TextGaze : MonoBehaviour
{
    public Text countDown;
    public int countdownTime = 5;
    public bool isCount;

    void OnEnable()
    {
        StartCoroutine(Countdown());
    }

    IEnumerator Countdown()
    {
        for (int currentTime = countdownTime; currentTime > 0; currentTime--)
        {
            countDown.text = currentTime.ToString();
            yield return new WaitForSeconds(1f);
        }

        isCount = true;
    }
}
