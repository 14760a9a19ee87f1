/*
 * Once isStart becomes true, turns on the first start object and off the second, only once.
 * DeletePipe sets the flag after its fade.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    public GameObject[] startPaticle;
    public bool isStart;

    private bool hasStarted = false;

    void Update()
    {
        if (isStart && !hasStarted)
        {
            StartScene();
        }
    }

    void StartScene()
    {
        if (startPaticle.Length >= 2)
        {
            startPaticle[0].SetActive(true);
            startPaticle[1].SetActive(false);
        }

        hasStarted = true;
    }
}
