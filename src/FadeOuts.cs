using UnityEngine;

/// <summary>
/// Starts fully opaque, fades to transparent over fadeDuration and then destroys the canvas object.
/// </summary>
public class FadeOuts : MonoBehaviour
{
    public float fadeDuration = 1f; // 페이드 아웃 지속 시간
    public CanvasGroup canvasGroup; // 페이드 아웃 적용할 CanvasGroup
    private bool isFadingOut; // 이미 실행 중인지 확인하는 플래그

    void Start()
    {
        // canvasGroup must be assigned; there is no null check here or in FadeOut.
        canvasGroup.alpha = 1;

        StartFadeOut();
    }

    public void StartFadeOut()
    {
        if (isFadingOut) return; // 이미 실행 중이라면 무시
        isFadingOut = true;

        // 페이드 아웃 시작
        StartCoroutine(FadeOut());
    }

    System.Collections.IEnumerator FadeOut()
    {        
        float elapsedTime = 0f;

        while (elapsedTime < fadeDuration)
        {           
            elapsedTime += Time.deltaTime;
            canvasGroup.alpha = Mathf.Clamp01(1 - (elapsedTime / fadeDuration));
            yield return null;
        }

        canvasGroup.alpha = 0f; // 페이드 아웃 완료
        // Destroying the canvas makes the fade one-shot; a later StartFadeOut would throw on the
        // destroyed group.
        Destroy(canvasGroup.gameObject); // Canvas 오브젝트 삭제
    }
}
