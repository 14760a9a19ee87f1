/*
 * On Start, fades both pipes' material alpha from 1 to 0 over fadeDuration seconds in two parallel
 * coroutines. It then deactivates each pipe and sets sounds.isStart, which SoundsManager watches
 * each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeletePipe : MonoBehaviour
{
    public GameObject leftPipe;    
    public GameObject rightPipe;
    public float fadeDuration = 1.0f;
    public SoundsManager sounds;
    void Start()
    {
        StartCoroutine(FadeOutObject(leftPipe));
        StartCoroutine(FadeOutObject(rightPipe));
    }

    private IEnumerator FadeOutObject(GameObject obj)
    {
        Renderer objectRenderer = obj.GetComponent<Renderer>();
        Color originalColor = objectRenderer.material.color;
        float elapsedTime = 0f;

        while (elapsedTime < fadeDuration)
        {
            elapsedTime += Time.deltaTime;
            float alpha = Mathf.Lerp(1f, 0f, elapsedTime / fadeDuration);
            // The r, g and b values are kept from the starting colour. Lowering alpha only shows
            // as a fade if the material's shader renders transparency.
            objectRenderer.material.color = new Color(originalColor.r, originalColor.g, originalColor.b, alpha);
            yield return null;
        }

        obj.SetActive(false);

        sounds.isStart = true;
    }
}
