/*
 * Holds the score, resets it to zero on Start and writes it to scoreTx after every AddScore
 * change. If scoreTx is unset, the display is skipped.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public int score;
    public Text scoreTx;

    void Start()
    {
        score = 0;
        UpdateScore();
    }
    public void AddScore(int amount)
    {
        score += amount;
        UpdateScore();
    }

    void UpdateScore()
    {
        if (scoreTx != null)
        {
            scoreTx.text = score.ToString();
        }
    }
}
