/*
 * Keeps one scene-wide pool reachable through Instance and hands out particle objects. It reuses
 * any object whose hierarchy is inactive and otherwise instantiates particlePrefab and appends the
 * copy; the list never shrinks in this code.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    public static ObjectPool Instance; // 싱글톤 인스턴스
    public GameObject particlePrefab; // 파티클 프리팹 참조
    private List<GameObject> particlePool; // 파티클 풀

    private void Awake()
    {
        // A second pool destroys its whole GameObject and returns before creating a list, so
        // Instance keeps the first one.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        particlePool = new List<GameObject>();
    }

    public GameObject GetParticle()
    {
        foreach (var particle in particlePool)
        {
            // activeInHierarchy also counts an object as busy while a parent is inactive;
            // ReleaseObject is what makes one free again.
            if (!particle.activeInHierarchy)
            {
                particle.SetActive(true);
                return particle;
            }
        }

        // 사용 가능한 오브젝트가 없으면 새로 생성
        if (particlePrefab == null)
        {
            Debug.LogError("ObjectPool: particlePrefab이 설정되지 않았습니다!");
            return null;
        }

        GameObject newParticle = Instantiate(particlePrefab);
        newParticle.SetActive(false);
        particlePool.Add(newParticle);
        newParticle.SetActive(true);
        return newParticle;
    }

    public void ReleaseObject(GameObject obj)
    {
        obj.SetActive(false);
    }
}
