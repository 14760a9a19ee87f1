/*
 * Steps through hint images driven by player state. Steering shows the booster hint after time[0],
 * then boosting shows the gear hint after time[1]. Gear shows the shout hint after time[2], and
 * pressing Q while forShout.isShout is set shows the last image after time[3]. Each stage needs
 * the previous stage's to-flag, and the handle, booster and gear flags keep their Invoke from
 * being scheduled twice.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImformationControl : MonoBehaviour
{
    public Player player;
    public MissileManager forShout;
    /// <summary>
    /// Needs at least four entries, one delay per stage in order.
    /// </summary>
    public List<float> time = new List<float>();
    public GameObject handleIm;
    public GameObject boosterIm;
    public GameObject gearIm;
    public GameObject shoutIm;
    public GameObject lastIm;
    bool handle;
    bool booster;
    bool gear;
    bool shout;
    bool toBooster;
    bool toGear;
    bool toShout;

    void Start()
    {
        handle = false;
        booster = false;
        gear = false;
    }

    void Update()
    {
        HandlePl();
        Booster();
        Gear();
        Shouts();
    }

    void HandlePl()
    {
        // Any nonzero player.horizontal value starts the first stage.
        if(player.horizontal != 0 && handle == false)
        {
            Invoke("TimeHandle", time[0]);
            print("Handle");
            handle = true;
        }
    }

    void TimeHandle()
    {
        toBooster = true;
        handleIm.SetActive(false);
        boosterIm.SetActive(true);
    }

    void Booster()
    {
        if(player.isBoosting == true && booster == false && toBooster == true)
        {
            Invoke("TimeBooster", time[1]);
            booster = true;
        }
    }

    void TimeBooster()
    {
        toGear = true;
        boosterIm.SetActive(false);
        gearIm.SetActive(true);
    }

    void Gear()
    {
        if(player.checkGear == true && gear == false && toGear == true)
        {
            Invoke("TimeShout", time[2]);
            gear = true;
        }
    }

    void TimeShout()
    {
        toShout = true;
        gearIm.SetActive(false);
        shoutIm.SetActive(true);
    }

    void Shouts()
    {
        if(forShout.isShout == true && shout == false && toShout == true && Input.GetKeyDown(KeyCode.Q))
        {
            Invoke("TimeShouts", time[3]);
        }
    }

    void TimeShouts()
    {
        shoutIm.SetActive(false);
        lastIm.SetActive(true);
        shout = true;
        print("SHOUTS");
    }
}
