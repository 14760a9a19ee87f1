using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Waits fadeinTime, fades the canvas group to opaque over fadeDuration, then loads nextSceneName
/// if one is set.
/// </summary>
public class FadeIns : MonoBehaviour
{
    public float fadeDuration = 1f; // 페이드 인 지속 시간
    public CanvasGroup canvasGroup; // 페이드 인 적용할 CanvasGroup
    public string nextSceneName;
    public GameObject nextObject; // 추가 활성화할 오브젝트
    public float fadeinTime = 2f; // 대기 시간
    private bool isFadingIn; // 이미 실행 중인지 확인하는 플래그

    void Start()
    {
        if (canvasGroup != null)
        {
            canvasGroup.alpha = 0f; // 시작 시 페이드 인 상태로 설정
        }        
    }

    public void StartClick()
    {        
        // Ignores calls while a fade is already running, so repeated triggers cannot stack
        // coroutines.
        if (isFadingIn) return; // 이미 실행 중이라면 무시
        isFadingIn = true;

        // 대기 후 페이드 인 시작
        StartCoroutine(FadeInWithDelay(fadeinTime));
    }

    System.Collections.IEnumerator FadeInWithDelay(float delay)
    {       
        yield return new WaitForSeconds(delay); // 대기

        // 페이드 인 시작
        float elapsedTime = 0f;

        while (elapsedTime < fadeDuration)
        {
            elapsedTime += Time.deltaTime;
            if (canvasGroup != null)
            {
                // Clamp01 stops the last frame from overshooting 1 when deltaTime carries elapsed
                // past fadeDuration.
                canvasGroup.alpha = Mathf.Clamp01(elapsedTime / fadeDuration);
            }
            yield return null;
        }

        if (canvasGroup != null)
        {
            canvasGroup.alpha = 1f; // 페이드 인 완료
        }

        // LoadScene in single mode unloads this scene, so code below runs only when no scene name
        // is set.
        LoadNextScene();

        if (nextObject != null)
        {
            nextObject.SetActive(true);
        }
        isFadingIn = false;
    }

    void LoadNextScene()
    {
        if (!string.IsNullOrEmpty(nextSceneName))
        {
            SceneManager.LoadScene(nextSceneName);
        }
    }
}
