/*
 * While an object tagged "Energy" exists, fills energySlider at increaseRate per second. When the
 * slider reaches maxValue, the landing sequence runs once and swaps object sets, and ten seconds
 * later ForLanding starts the fade, the sound and the ship's landing flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SliderBars : MonoBehaviour
{
    public float increaseRate = 1; // 오브젝트가 존재할 때 추가되는 에너지 양
    public Slider energySlider; // Slider 컴포넌트를 참조할 변수
    public SoundsManager sound;
    public SpaceRotations spaceShip;

    public GameObject[] delete;
    public GameObject[] after;
    public bool fadeStart;
    public GameObject particle;
    public FadeIns fade;

    private GameObject energyObject; // 찾을 특정 오브젝트

    void Start()
    {
        // 씬 내 특정 태그가 붙은 오브젝트 찾기
        energyObject = GameObject.FindGameObjectWithTag("Energy");

        // The lookup runs only once, so an Energy object created later is never found; if the
        // object is destroyed, the null check in Update stops the filling.
        if (energyObject != null)
        {
            Debug.Log("Energy object found");
        }
        else
        {
            Debug.LogWarning("No object with tag 'energy' found");
        }
    }

    void Update()
    {
        // 오브젝트가 존재하는 동안 에너지 추가
        if (energyObject != null)
        {
            IncreaseEnergy();

            // Exact equality works because IncreaseEnergy clamps to maxValue, and fadeStart keeps
            // the sequence from firing again. Example: maxValue 100 and a rate of 1 fill the
            // slider in 100 seconds.
            if (energySlider.value == energySlider.maxValue && !fadeStart)
            {
                TriggerLandingSequence();
            }
        }
    }

    void IncreaseEnergy()
    {
        // Slider 값을 증가시키기
        energySlider.value += increaseRate * Time.deltaTime;

        // Slider 값이 최대값을 초과하지 않도록 보정
        if (energySlider.value > energySlider.maxValue)
        {
            energySlider.value = energySlider.maxValue;
        }
    }

    void TriggerLandingSequence()
    {
        fadeStart = true;
        // Needs delete to hold at least 2 entries and after at least 5; after[2] is left for
        // ForLanding to hide.
        delete[0].SetActive(false);
        delete[1].SetActive(false);
        after[0].SetActive(true);
        after[1].SetActive(true);
        after[3].SetActive(true);
        after[4].SetActive(true);

        if(fadeStart)
        {
            // Invoke finds the method by name, so renaming ForLanding means changing this string
            // too.
            Invoke("ForLanding", 10f);
        }
        
    }

    void ForLanding()
    {
        after[2].SetActive(false);
        sound.isStart = true;
        fade.StartClick(); 
        particle.SetActive(true);
        spaceShip.shipLading = true;
    }
}
