/*
 * While canMove is set, rocks the object back and forth about Z and fades the alpha of its Image
 * in and out.
 */
using UnityEngine;

public class UIControl : MonoBehaviour
{
    public float rotationSpeed = 30f; // 회전 속도
    public float rotationRange = 45f; // 회전 범위
    public float blinkSpeed = 2f; // 깜빡임 속도
    public bool canMove;

    void Update()
    {
        if (canMove)
        {
            // PingPong runs from 0 to rotationRange, and subtracting half of the range centers the
            // swing on zero. With a range of 45 the angle runs from -22.5 to 22.5 degrees, and one
            // sweep at 30 degrees per second takes 1.5 seconds.
            float rotation = Mathf.PingPong(Time.time * rotationSpeed, rotationRange);
            float offsetRotation = rotationRange / 2;

            // 회전 기본 위치 조정
            float currentRotation = rotation - offsetRotation;
            transform.localRotation = Quaternion.Euler(0, 0, currentRotation);

            // 깜빡임 효과 (알파값 사용)
            float alpha = Mathf.PingPong(Time.time * blinkSpeed, 1);
            // Alpha runs 0 to 1 and back, each half taking 1/blinkSpeed seconds; the Image is
            // looked up every frame and must be on this object.
            UnityEngine.UI.Image image = GetComponent<UnityEngine.UI.Image>();
            Color color = image.color;
            color.a = alpha;
            image.color = color;
        }
         else
         {
            canMove = false;
         }
       
    }
}
