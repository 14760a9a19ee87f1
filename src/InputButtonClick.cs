/*
 * Hides and locks the cursor on Start. Each frame, Return or Q clicks targetButton and Escape
 * reloads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InputButtonClick : MonoBehaviour
{
    public Button targetButton;
    private int escapePressCount;
    private float lastEscapePressTime;

    void Start()
    {
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Q))
        {
            if (targetButton != null)
            {
                targetButton.onClick.Invoke();
            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene(0);
        }
    }
}
