/*
 * Fills a pool of poolSize random prefab copies parented to this object. Every spawnInterval
 * seconds it places one at each target position, taking pool slots in round-robin order. A slot
 * whose object was destroyed elsewhere gets a fresh random copy. Because the index wraps at
 * poolSize, an object still active from an earlier round is simply moved.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class EnergeControl : MonoBehaviour
{
    public GameObject[] objectsToSpawn;
    public Transform[] targetPositions;
    public float spawnInterval = 2f;

    private List<GameObject> objectPool;
    public int poolSize = 10;
    private int currentIndex;

    void Start()
    {
        InitializeObjectPool();
        StartCoroutine(SpawnObjects());
    }

    void InitializeObjectPool()
    {
        objectPool = new List<GameObject>();

        for (int i = 0; i < poolSize; i++)
        {
            GameObject obj = Instantiate(objectsToSpawn[Random.Range(0, objectsToSpawn.Length)], transform);
            obj.SetActive(false);
            objectPool.Add(obj);
        }
    }

    IEnumerator SpawnObjects()
    {
        while (true)
        {
            for(int i = 0; i < targetPositions.Length; i++)
            {
                GameObject objectToSpawn = objectPool[currentIndex];

                // Unity's null comparison reports destroyed objects as null even though the C#
                // reference still exists.
                if (objectToSpawn != null && !objectToSpawn.Equals(null))
                {
                    objectToSpawn.transform.position = targetPositions[i].position;
                    objectToSpawn.SetActive(true);
                }
                else // 파괴된 상태인 경우 new 생성
                {
                    GameObject newObj = Instantiate(objectsToSpawn[Random.Range(0, objectsToSpawn.Length)], transform);
                    newObj.transform.position = targetPositions[i].position;
                    objectPool[currentIndex] = newObj;
                    newObj.SetActive(true);
                }
                // Example: with poolSize 10 and 3 targets, rounds use slots 0-2, then 3-5, then
                // 6-8, and the fourth round uses 9, 0, 1.
                currentIndex = (currentIndex + 1) % poolSize;
            }

            yield return new WaitForSeconds(spawnInterval);
        }
    }
}
