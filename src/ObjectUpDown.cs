using UnityEngine;

public class ObjectUpDown : MonoBehaviour
{
    public float amplitude = 0.5f;  // 상하 이동 거리
    public float speed = 1f;      // 상하 이동 속도

    private Vector3 initialPosition;

    void Start()
    {
        initialPosition = transform.position;  // 초기 위치 저장
    }

    /// <summary>
    /// Bobs around the start position by up to amplitude; period is 2π/speed seconds.
    /// </summary>
    void Update()
    {
        // Mathf.Sin을 사용하여 상하로 움직이는 효과 생성
        float newY = Mathf.Sin(Time.time * speed) * amplitude;

        // 새로운 위치 계산: 초기 위치에서 Y축만 변화
        transform.position = new Vector3(initialPosition.x, initialPosition.y + newY, initialPosition.z);
    }
}
