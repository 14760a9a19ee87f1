using UnityEngine;

public class ImageMover : MonoBehaviour
{
    public RectTransform imageRectTransform; // 움직일 이미지의 RectTransform
    public RectTransform targetTransform;    // 위치를 참조할 대상 오브젝트의 RectTransform
    public float moveSpeed = 5f;             // 이미지가 움직이는 속도

    /// <summary>
    /// MoveTowards never overshoots, so the image stops exactly on the target position.
    /// </summary>
    void Update()
    {
        if (targetTransform != null)
        {
            Vector2 targetPosition = targetTransform.anchoredPosition;
           
            imageRectTransform.anchoredPosition = Vector2.MoveTowards(imageRectTransform.anchoredPosition, targetPosition, moveSpeed * Time.deltaTime);
        }
    }
}
