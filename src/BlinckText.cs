using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same wave and colour blend as TitleText, applied to a Text.
/// </summary>
public class BlinckText : MonoBehaviour
{
    public Text textComponent; // 텍스트 UI 컴포넌트
    public float waveSpeed = 2f; // 물결 효과 속도
    public float waveAmplitude = 10f; // 물결 높이
    public Color startColor = Color.blue; // 시작 색상
    public Color endColor = Color.cyan; // 끝 색상
    public bool isClick;

    private Vector3 originalPosition;

    void Start()
    {
        // 텍스트 컴포넌트를 설정하지 않은 경우 기본값으로 현재 오브젝트의 텍스트 사용
        if (textComponent == null)
        {
            // Falls back to a Text on the same object; with neither, Start throws.
            textComponent = GetComponent<Text>();
        }


        // 원래 위치 저장
        originalPosition = textComponent.rectTransform.anchoredPosition;
    }

    void Update()
    {
        if(isClick)
        {
            AnimateText();
        }
        
    }

    void AnimateText()
    {
        // 물결 효과: y 축으로 텍스트를 위아래로 움직임
        float waveOffset = Mathf.PingPong(Time.time * waveSpeed, 1.0f);
        textComponent.color = Color.Lerp(startColor, endColor, waveOffset); // 색상 변경

        // 텍스트 위치 변경 (Y축에 물결 효과)
        Vector3 newPos = originalPosition;
        // Built from the stored start position so the motion does not add up.
        newPos.y += Mathf.Sin(Time.time * waveSpeed) * waveAmplitude; // Y축으로 물결 효과
        textComponent.rectTransform.anchoredPosition = newPos; // UI 위치 변경
    }
}
