/*
 * Counts pickups tagged "Scores" that this object touches, shows the count as "n / 10", and turns
 * on success at the tenth pickup. Each pickup is disabled so it cannot count twice, and the sound
 * object is replayed for each pickup.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public int score;
    public Text texts;
    public GameObject success;
    public GameObject sound;
    void Start()
    {
        score = 0;
        UpdateScoreUI();
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Scores"))
        {
            score++;
            sound.SetActive(false);
            sound.SetActive(true);
            UpdateScoreUI();
            other.gameObject.SetActive(false);
            // Turns off the sound object 0.7 seconds after the last pickup; switching it off and on
            // above replays it.
            CancelInvoke("Delays");
            Invoke("Delays", 0.7f);

            // With ==, success is switched on only when the count reaches exactly 10.
            if(score == 10)
            {
                success.SetActive(true);
            }
        }
    }

    void UpdateScoreUI()
    {
        texts.text = score.ToString() + " / 10";
    }

    void Delays()
    {
        sound.SetActive(false);
    }
}
