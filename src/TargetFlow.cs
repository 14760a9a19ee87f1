using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Places a marker prefab facing the player beside every tagged meteor within detectionRadius, and
/// swaps the missile icon while any marker shows.
/// </summary>
public class TargetFlow : MonoBehaviour
{
    public float detectionRadius = 10f; // 탐지 반경
    public string[] targetTags = { "Meteo", "Meteo_1", "Meteo_2", "Meteo_3" }; // 탐지할 태그
    public GameObject prefabToSpawn; // 생성할 프리팹
    public GameObject[] missailIMG;
    public string playerTag = "Player"; // 플레이어 태그
    public float spawnOffset = 1f; // 프리팹 생성 위치 오프셋

    private Dictionary<GameObject, GameObject> spawnedPrefabs = new Dictionary<GameObject, GameObject>();
    private HashSet<GameObject> destroyedObjects = new HashSet<GameObject>(); // 파괴된 객체 목록

    void Start()
    {
        // missailIMG 배열 크기 확인 (디버깅 용)
        if (missailIMG == null || missailIMG.Length == 0)
        {
            Debug.LogWarning("missailIMG null이거나 비어 있습니다.");
        }
    }

    void Update()
    {
        // 플레이어 찾기
        GameObject player = GameObject.FindGameObjectWithTag(playerTag);
        if (player == null)
        {
            Debug.LogWarning("Player with tag '" + playerTag + "' not found.");
            return; // 플레이어가 없으면 더 이상 진행하지 않음
        }

        // 태그를 통해 모든 오브젝트 찾기
        List<GameObject> objectsInScene = new List<GameObject>();
        foreach (string tag in targetTags)
        {
            GameObject[] objectsWithTag = GameObject.FindGameObjectsWithTag(tag);
            objectsInScene.AddRange(objectsWithTag);
        }

        // 씬 내 모든 오브젝트 확인
        foreach (GameObject obj in objectsInScene)
        {
            // 파괴된 객체는 무시
            if (destroyedObjects.Contains(obj))
                continue;

            float distance = Vector3.Distance(transform.position, obj.transform.position);
            if (distance <= detectionRadius)
            {
                // 탐지 반경 내에 있으면 프리팹 생성
                if (!spawnedPrefabs.ContainsKey(obj))
                {
                    Vector3 directionToPlayer = (player.transform.position - obj.transform.position).normalized;
                    // The marker sits spawnOffset units from the meteor toward the player, e.g.
                    // offset 1 puts it one unit nearer.
                    Vector3 spawnPosition = obj.transform.position + directionToPlayer * spawnOffset;
                    GameObject newPrefab = Instantiate(prefabToSpawn, spawnPosition, Quaternion.identity);

                    // 플레이어 방향으로 회전
                    newPrefab.transform.LookAt(player.transform);

                    // At most one marker per meteor; the dictionary key prevents duplicates.
                    spawnedPrefabs[obj] = newPrefab;

                    // 탐지 범위 안에 들어오면 이미지 변경
                    if (missailIMG != null && missailIMG.Length > 1)
                    {
                        missailIMG[0].SetActive(false);
                        missailIMG[1].SetActive(true);
                    }
                }
            }
            else
            {
                // 탐지 반경을 벗어나면 프리팹 삭제
                if (spawnedPrefabs.ContainsKey(obj))
                {
                    Destroy(spawnedPrefabs[obj]);
                    spawnedPrefabs.Remove(obj);

                    // 탐지 범위를 벗어나면 이미지 원상 복귀
                    if (missailIMG != null && missailIMG.Length > 1 && spawnedPrefabs.Count == 0)
                    {
                        missailIMG[1].SetActive(false);
                        missailIMG[0].SetActive(true);
                    }
                }
            }
        }

        // 제외된 오브젝트 정리
        List<GameObject> toRemove = new List<GameObject>();
        foreach (var kvp in spawnedPrefabs)
        {
            // A destroyed meteor never appears in tag searches again, so its marker is removed
            // only by this cleanup pass.
            if (kvp.Key == null || !kvp.Key.activeInHierarchy || destroyedObjects.Contains(kvp.Key))
            {
                toRemove.Add(kvp.Key);
            }
        }

        foreach (GameObject key in toRemove)
        {
            // Removal happens after iterating, because changing a Dictionary during foreach
            // throws.
            Destroy(spawnedPrefabs[key]);
            spawnedPrefabs.Remove(key);
        }

        // Markers removed by this cleanup or by TargetDestroyed also put the icon back once none
        // is left.
        if (spawnedPrefabs.Count == 0 && missailIMG != null && missailIMG.Length > 1 && missailIMG[1].activeSelf)
        {
            missailIMG[1].SetActive(false);
            missailIMG[0].SetActive(true);
        }
    }

    /// <summary>
    /// Removes the target's marker and excludes the target from detection from now on.
    /// </summary>
    public void TargetDestroyed(GameObject target)
    {
        // 실제로 파괴된 객체일 경우에만 제거
        if (spawnedPrefabs.ContainsKey(target))
        {
            Destroy(spawnedPrefabs[target]);
            spawnedPrefabs.Remove(target);
        }

        // 파괴된 목록에 추가
        destroyedObjects.Add(target);
    }

    void OnDrawGizmosSelected()
    {
        // 감지 범위를 시각화
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, detectionRadius);
    }
}
