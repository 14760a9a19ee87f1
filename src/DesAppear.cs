/*
 * Hides every object in desAppears at start, then uses Invoke to schedule three reveals and a
 * fade: appear[0], appear[1] and appear[2] switch on after times[0], times[1] and times[2]
 * seconds, and fadein.StartClick runs after times[3].
 */
using UnityEngine;

public class DesAppear : MonoBehaviour
{
    public GameObject[] desAppears;
    public GameObject[] appear;
    public FadeIns fadein;
    public float[] times;
    // Start is called before the first frame update
    void Start()
    {
        for(int i = 0; i < desAppears.Length; i++)
        {
            desAppears[i].SetActive(false);
        }

        // All four delays count from Start, not from each other, so times needs at least four
        // entries and appear needs three.
        Invoke("Missail", times[0]);
        Invoke("AppaerRoc", times[1]);
        Invoke("Boom", times[2]);
        Invoke("Last", times[3]);
    }

    void Missail()
    {
        appear[0].SetActive(true);
    }

    void AppaerRoc()
    {
        appear[1].SetActive(true);
    }

    void Boom()
    {
        appear[2].SetActive(true);
    }

    void Last()
    {
        fadein.StartClick();
    }
}
