/*
 * At start, places numberOfObjects random picks from objectToSpawn around this object, each at
 * least minDistance from the earlier ones. A slot that finds no such spot in 100 tries is skipped,
 * so fewer objects can appear.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectSpawner : MonoBehaviour
{
    public GameObject[] objectToSpawn;
    public float spawnRadius = 10f;
    public int numberOfObjects = 5;
    public float minY;
    public float maxY;
    public float Y;
    public float minDistance = 1.5f;

    private List<Vector3> spawnPositions = new List<Vector3>();

    void Start()
    {
        SpawnObjects();
    }

    void SpawnObjects()
    {
        for (int i = 0; i < numberOfObjects; i++)
        {
            Vector3 randomPosition;
            int attempts = 0;

            do
            {
                // Only x and z keep the sphere offset, which puts spawns inside a disc of
                // spawnRadius; y is replaced next by an absolute world height, not one relative to
                // this object.
                randomPosition = transform.position + Random.insideUnitSphere * spawnRadius;
                randomPosition.y = Random.Range(minY, maxY);
                attempts++;
            } while (!IsPositionValid(randomPosition) && attempts < 100);

            // Checked again because the loop may have stopped at 100 tries with a position that is
            // still too close.
            if (IsPositionValid(randomPosition))
            {
                spawnPositions.Add(randomPosition); // 유효한 위치 저장
                Instantiate(objectToSpawn[Random.Range(0, objectToSpawn.Length)], randomPosition, Quaternion.identity);
            }
        }
    }

    bool IsPositionValid(Vector3 position)
    {
        foreach (var spawnPosition in spawnPositions)
        {
            // Example: with minDistance 1.5, a candidate 1.2 units from a stored spot is rejected
            // and another is drawn.
            if (Vector3.Distance(spawnPosition, position) < minDistance)
            {
                return false;
            }
        }
        return true;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, spawnRadius);

    }
}
