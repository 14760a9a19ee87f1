/*
 * Activates three scene objects after separate delays read from time[0], time[1] and time[2], all
 * counted from Start, so the order they appear in depends only on those values.
 */
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Apear : MonoBehaviour
{
    public GameObject img;
    public GameObject sm;
    public GameObject arrive;
    public float[] time = new float[3];
    private void Start()
    {
        Invoke("imgDelays",time[0]);
        Invoke("smDelays", time[1]);
        Invoke("Arrivs", time[2]);
    }
    private void imgDelays()
    {
        img.SetActive(true);
    }
    private void smDelays()
    {
        sm.SetActive(true);
    }
    private void Arrivs()
    {
        arrive.SetActive(true);
    }

}
