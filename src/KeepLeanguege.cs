/*
 * Keeps the chosen language as two opposite flags on an object that survives scene loads. Start
 * sets it to Korean, and Change swaps both flags.
 */
using UnityEngine;

public class KeepLeanguege : MonoBehaviour
{
    public bool iskorea;
    public bool isEnglish;
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
        iskorea = true;
    }

    public void Change()
    {
        if(iskorea)
        {
            isEnglish = true;
            iskorea = false;
        } else
        {
            iskorea = true;
            isEnglish = false;
        }
    }
}
