using UnityEngine;

/// <summary>
/// Pulses the UI element between its initial scale and scaleAmount times that scale.
/// </summary>
public class HandleScaling : MonoBehaviour
{
    private RectTransform rectTransform; // RectTransform을 참조하는 변수
    public float scaleAmount = 1.5f; // 크기 변화량
    public float speed = 2f; // 크기 변화 속도

    private Vector3 initialScale; // 초기 크기 저장

    void Start()
    {
        // RectTransform 컴포넌트 가져오기
        rectTransform = GetComponent<RectTransform>();

        // 초기 크기 저장
        initialScale = rectTransform.localScale;
    }

    void Update()
    {
        // Y축 크기 조정
        float scaleFactor = Mathf.PingPong(Time.time * speed, scaleAmount - 1) + 1; // 1에서 scaleAmount로 핑퐁
        rectTransform.localScale = initialScale * scaleFactor;
    }
}
