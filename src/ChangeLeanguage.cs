/*
 * Switches the UI between Korean and English by showing objects tagged "Korean" or "English" and
 * hiding the other set. The starting language comes from a KeepLeanguege component on an object
 * named "KeepLan". Each toggle is saved to PlayerPrefs under "IsEnglish", and that saved choice is
 * applied again whenever a scene finishes loading while this component is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChangeLeanguage : MonoBehaviour
{
    private bool isEnglish;
    private KeepLeanguege keepLg;

    private void Awake()
    {
        // Awake runs before Start, so keepLg is set before Start reads it; if no object is named
        // "KeepLan", Find returns null and this line throws.
        keepLg = GameObject.Find("KeepLan").GetComponent<KeepLeanguege>();
    }

    // Start is called before the first frame update
    private void Start()
    {
        if (keepLg.iskorea)
        {
            isEnglish = false;
        }
        else
        {
            isEnglish = true;
        }
    }

    public void SwitchLanguage()
    {
        isEnglish = !isEnglish;
        UpdateLanguage(isEnglish);
        // English is stored as 1 and Korean as 0; OnSceneLoaded reads the value back with 0
        // (Korean) as the default when nothing has been saved.
        PlayerPrefs.SetInt("IsEnglish", isEnglish ? 1 : 0);
        PlayerPrefs.Save();
    }

    private void UpdateLanguage(bool isEnglish)
    {
        // The true argument includes inactive objects, which is needed because the language that
        // is switched off leaves its objects inactive.
        foreach (var obj in FindObjectsOfType<GameObject>(true)) // 비활성화된 오브젝트도 포함
        {
            if (obj.CompareTag("Korean"))
            {
                obj.SetActive(!isEnglish);
            }
        }

        foreach (var obj in FindObjectsOfType<GameObject>(true)) // 비활성화된 오브젝트도 포함
        {
            if (obj.CompareTag("English"))
            {
                obj.SetActive(isEnglish);
            }
        }
    }

    private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
        isEnglish = PlayerPrefs.GetInt("IsEnglish", 0) == 1;
        UpdateLanguage(isEnglish);
    }

    private void OnEnable()
    {
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    private void OnDisable()
    {
        SceneManager.sceneLoaded -= OnSceneLoaded;
    }
}
