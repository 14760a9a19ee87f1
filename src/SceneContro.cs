/*
 * Public methods that each load a scene by name, which must be listed in the build settings.
 * DelayToInGame schedules ToIngame 1.4 seconds later.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class SceneContro : MonoBehaviour
{
    public void DelayToInGame()
    {
        Invoke("ToIngame", 1.4f);
    }

    public void ToIngame()
    {
        SceneManager.LoadScene("2__INGAME__");
    }

    public void ToLoding()
    {
        SceneManager.LoadScene("0__LODING__");
    }
    public void ToFirst()
    {
        SceneManager.LoadScene("-1__INTRO__");
    }

    public void ToIntrust()
    {
        SceneManager.LoadScene("3__INGAME__");
    }
}
