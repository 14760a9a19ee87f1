using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Retypes the Text's initial content one character at a time.
/// </summary>
public class TypingEffect : MonoBehaviour
{
    public float typingSpeed = 0.05f; // 타이핑 속도 (초 단위)

    private Text uiText; // UI Text 컴포넌트
    private Coroutine typingCoroutine;

    void Start()
    {
        uiText = GetComponent<Text>(); // 같은 오브젝트에 있는 Text 컴포넌트 가져오기
        if (uiText != null)
        {
            // Without a Text component nothing happens and no coroutine starts.
            typingCoroutine = StartCoroutine(TypeText(uiText.text)); // 타이핑 코루틴 실행
        }
    }

    private IEnumerator TypeText(string textToType)
    {
        uiText.text = ""; // 텍스트 초기화
        int textLength = textToType.Length;

        for (int i = 0; i < textLength; i++)
        {
            uiText.text += textToType[i]; // 한 글자씩 추가
            // Each character waits typingSpeed; a 20 character text at 0.05 takes about 1 second.
            yield return new WaitForSeconds(typingSpeed); // 타이핑 속도 대기
        }
    }
}
