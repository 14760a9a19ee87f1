using UnityEngine;

public class PrefabSpawner : MonoBehaviour
{
    // 생성할 프리팹
    public GameObject prefab;
    // 최소, 최대 시간
    public float minTime = 1f;
    public float maxTime = 3f;
    // 타이머
    private float timer;
    /// <summary>
    /// Spawns prefab at this position at random gaps between minTime and maxTime seconds.
    /// </summary>
    void Start()
    {
        // 첫 타이머 설정
        SetRandomTimer();
    }

    void Update()
    {
        // 타이머 감소
        timer -= Time.deltaTime;
        // Only one spawn per frame, even when the frame ran longer than the timer.
        if (timer <= 0)
        {
            // 프리팹 생성
            Instantiate(prefab, transform.position, Quaternion.identity);
            // 다음 타이머 설정
            SetRandomTimer();
        }

    }

    void SetRandomTimer()
    {
        // 랜덤 시간 생성
        timer = Random.Range(minTime, maxTime);

    }
}
