/*
 * Public entry points, used by PlayerManagers and any other caller, that load one of four scenes
 * by name or quit the application; each named scene must be in the build.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneMana : MonoBehaviour
{
  public void Salas()
    {
        SceneManager.LoadScene("0__SALAS__");
    }

    public void Palas()
    {
        SceneManager.LoadScene("0__PALAS__");
    }

    public void Vesta()
    {
        SceneManager.LoadScene("0__VESTA__");
    }

    public void Hygiea()
    {
        SceneManager.LoadScene("0__HYGIEA__");
    }

    public void Quit()
    {
        Application.Quit();
    }
}
