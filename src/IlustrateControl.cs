/*
 * Runs a staged sequence driven by time and input. After startTime the first fade plays, and 4
 * seconds later the handle moves until handleStopTime passes, which shows the booster image. Space
 * or a shoulder button then, after 4 seconds, swaps that image for the two missile objects. Q
 * then, after finishStopTime, hides the handle and shows gearBong. A listed key or button finally
 * starts the second fade after finishStopTime. The three private flags open one input stage at a
 * time, and each stage is cleared as soon as its input is taken, so every stage fires once, in
 * order.
 */
using UnityEngine;

public class IlustrateControl : MonoBehaviour
{
    public HandleRotation handleRot;
    public FadeIns[] fadein;
    public float startTime;
    public float handleStopTime;
    public float finishStopTime;
    public GameObject boosterIMG;
    public GameObject[] missail;
    public GameObject gearBong;
    private bool isApear;
    private bool isFinish;
    private bool isGearbong;

    public GameObject[] sounds;
    private void Start()
    {
        Invoke("StartFadein", startTime);
    }

    void Update()
    {
        if (isApear)
        {
            // The last clause needs both shoulder buttons pressed on the same frame, a case the
            // two clauses before it already match.
            if (
       Input.GetKeyDown(KeyCode.Space) ||
      Input.GetKeyDown(KeyCode.JoystickButton4) ||
      Input.GetKeyDown(KeyCode.JoystickButton5) ||
      (Input.GetKeyDown(KeyCode.JoystickButton4) && Input.GetKeyDown(KeyCode.JoystickButton5))
)
            {
                Invoke("ApearMissailBtn", 4f);
                isApear = false;
            }

        }

        // isFinish is set only by GearBong, which runs after isGearbong has been cleared, so the
        // finish check in the else branch is reached only at the last stage.
        if (isGearbong)
        {
           if (Input.GetKeyDown(KeyCode.Q))
            {
                Invoke("GearBong", finishStopTime);
                isGearbong = false;
            }
        } else
        {
            if (isFinish)
            {
                // Held buttons are read with GetKey and the others with GetKeyDown; any single
                // match starts the finish.
                if (
          Input.GetKey(KeyCode.JoystickButton12) ||
          Input.GetKey(KeyCode.JoystickButton14) ||
         Input.GetKey(KeyCode.JoystickButton16) ||
         Input.GetKeyDown(KeyCode.W) ||
         Input.GetKeyDown(KeyCode.JoystickButton13) ||
         Input.GetKeyDown(KeyCode.JoystickButton15) ||
         Input.GetKeyDown(KeyCode.JoystickButton17) ||
         Input.GetKeyDown(KeyCode.X)
)
                {
                    print("heehe");
                    Invoke("Finish", finishStopTime);
                    isFinish = false;

                }


            }
        }
     

    }


    void StartFadein()
    {
        fadein[0].StartClick();
        Invoke("HandleRot", 4f);
      
    }

    void HandleRot()
    {
        
        handleRot.isMove = true;

        Invoke("StopHandle", handleStopTime);
    }

    void StopHandle()
    {
       
        boosterIMG.SetActive(true);
        handleRot.isMove = false;
        isApear = true;
    }

    void ApearMissailBtn()
    {
        boosterIMG.SetActive(false);
        missail[0].SetActive(true);
        missail[1].SetActive(true);
        isGearbong = true;
    }

    void GearBong()
    {
        handleRot.gameObject.SetActive(false);
        gearBong.SetActive(true);
        isFinish = true;
    }


    void Finish()
    {
        // The second fade's object is switched on before StartClick is called on it.
        fadein[1].gameObject.SetActive(true);
        fadein[1].StartClick();
    }
}
