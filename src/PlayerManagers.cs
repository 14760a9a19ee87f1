/*
 * Reacts to the player's trigger contacts by tag. "Near" shows the info panel, "Jupiter" starts a
 * fade, "Arrive" shows the countdown's parent until the player leaves, and "Goal" shows palaas.
 * The tags S, V, P and H each load one of four scenes, and "Wall" puts the player back through
 * ResetPos.
 */
using UnityEngine;

public class PlayerManagers : MonoBehaviour
{
    public GameObject imformation;
    public FadeIns fadein;
    public TextGaze countdown;
    public GameObject palaas;
    public SceneMana scene;
    public ResetPos reset; 

    private void OnTriggerEnter(Collider other)
    {
        // The first four tags form one else-if chain and the later checks are separate ifs, but a
        // collider has only one tag, so at most one branch matches.
        if(other.CompareTag("Near"))
        {
            imformation.SetActive(true);
        } else if(other.CompareTag("Jupiter"))
        {
            fadein.StartClick();
        } else if(other.CompareTag("Arrive"))
        {
            if(countdown != null)
            {
                // The parent is switched on instead of the countdown itself, so the whole
                // countdown UI shows while the player is inside the "Arrive" zone; OnTriggerExit
                // hides it again.
                Transform parent = countdown.transform.parent;
                parent.gameObject.SetActive(true);
                print("Gsdfdsf");
            }
        }
        else if(other.CompareTag("Goal"))
        {
           if (palaas != null)
            {
                palaas.SetActive(true);
                print("Palaasss");
            }
          
        }


        if(other.CompareTag("S"))
        {
            // scene is used without a null check, so it must be assigned for these four tags.
            scene.Salas();
        }

        if (other.CompareTag("V"))
        {
            scene.Vesta();
        }

        if (other.CompareTag("P"))
        {
            scene.Palas();
        }

        if (other.CompareTag("H"))
        {
            scene.Hygiea();
        }

        if(other.CompareTag("Wall"))
        {
            if(reset != null)
            {
                reset.Resets();
                print("wall");
            }
          
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.CompareTag("Arrive"))
        {
            if (countdown != null)
            {
                Transform parent = countdown.transform.parent;
                parent.gameObject.SetActive(false);
            }
        }
    }

   

}
