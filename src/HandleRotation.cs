using UnityEngine;

/// <summary>
/// While isMove is set, swings the image about z and pulses its alpha; otherwise holds the stored
/// pose and colour.
/// </summary>
public class HandleRotation : MonoBehaviour
{
    public bool isMove;
    private RectTransform rectTransform; // RectTransform을 참조하는 변수
    public float rotationAmount = 45f; // 회전 범위 (좌우 최대 각도)
    public float speed = 2f; // 회전 속도
    public float blinkSpeed = 2f; // 깜박임 속도
    private UnityEngine.UI.Image imageComponent; // 깜박임을 위해 UI Image를 참조하는 변수

    private Quaternion initialRotation; // 초기 회전 값 저장
    private Color initialColor; // 초기 색상 값 저장

    void Start()
    {
        // RectTransform과 Image 컴포넌트 가져오기
        rectTransform = GetComponent<RectTransform>();
        imageComponent = GetComponent<UnityEngine.UI.Image>();

        // 초기 상태 저장
        initialRotation = rectTransform.localRotation;
        initialColor = imageComponent.color;
    }

    void Update()
    {
        if (isMove)
        {
            Moves();
        }
        else
        {
            // 원래 상태로 복구
            rectTransform.localRotation = initialRotation;
            // Resetting every frame makes the original rotation and colour win as soon as isMove
            // turns false.
            imageComponent.color = initialColor;
        }

    }

    void Moves()
    {
        // 좌우 회전
        float zRotation = Mathf.PingPong(Time.time * speed, rotationAmount * 2) - rotationAmount;
        rectTransform.localRotation = Quaternion.Euler(0, 0, zRotation);

        // 깜박임
        float alpha = Mathf.PingPong(Time.time * blinkSpeed, 1f);
        Color color = imageComponent.color;
        color.a = alpha;
        imageComponent.color = color;
    }
}
