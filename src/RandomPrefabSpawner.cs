using UnityEngine;

public class RandomPrefabSpawner : MonoBehaviour
{
    [Header("Prefab and Settings")]
    public GameObject prefab;                // 생성할 프리팹
    public int spawnCount = 10;              // 총 생성 개수
    public float gizmoRadius = 10f;          // Gizmo로 표시할 반지름
    public float minDistance = 2f;           // 프리팹 간 최소 거리

    void Start()
    {
        SpawnPrefabs();
    }

    /// <summary>
    /// Tries up to ten times spawnCount random points on a flat disc and keeps those at least
    /// minDistance from objects with the prefab's tag.
    /// </summary>
    void SpawnPrefabs()
    {
        int spawned = 0;
        int attempts = spawnCount * 10;

        for (; spawned < spawnCount && attempts > 0; attempts--)
        {
            Vector3 candidatePosition = transform.position + Random.insideUnitSphere * gizmoRadius;
            // Flattening the y value keeps the point inside the disc of gizmoRadius.
            candidatePosition.y = transform.position.y; // 구체가 아닌 평면으로 유지

            // 후보 위치가 유효한지 확인 (충돌 방지)
            if (IsFarEnough(candidatePosition))
            {
                Instantiate(prefab, candidatePosition, Quaternion.identity);
                spawned++;
            }
        }

        // 모든 프리팹이 배치되지 않았을 경우 경고
        if (spawned < spawnCount)
        {
            Debug.LogWarning("Prefab 스폰 중 지정한 조건에 맞는 위치를 찾지 못했습니다.");
        }
    }

    bool IsFarEnough(Vector3 position)
    {
        // Compares against every object in the scene with this tag, not just this spawner's; an
        // untagged prefab uses "Untagged".
        GameObject[] spawnedObjects = GameObject.FindGameObjectsWithTag(prefab.tag);

        foreach (GameObject obj in spawnedObjects)
        {
            if (Vector3.Distance(position, obj.transform.position) < minDistance)
            {
                return false; // 너무 가까우면 false
            }
        }

        return true; // 충분히 멀다면 true
    }

    void OnDrawGizmos()
    {
        // 스폰 영역 표시
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, gizmoRadius);
    }
}
