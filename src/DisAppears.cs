/*
 * Watches final.isCount every frame. Once it is set, hides disAppear[0] and disAppear[2], destroys
 * disAppear[1], and clears the flag so these steps run only once each time the flag is raised.
 */
using UnityEngine;

public class DisAppears : MonoBehaviour
{
    public GameObject[] disAppear;
    public TextGaze final;
    // Update is called once per frame
    void Update()
    {
        if(final.isCount)
        {
            disAppear[0].SetActive(false);
            Destroy(disAppear[1]);
            disAppear[2].SetActive(false);
            final.isCount = false;
        }
    }
}
