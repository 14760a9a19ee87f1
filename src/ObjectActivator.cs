using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjectActivator : MonoBehaviour
{
    public List<GameObject> objectsToActivate; // 작동할 오브젝트 리스트
    public List<float> activationIntervals; // 각 오브젝트의 작동 시간
    public float initialDelay = 1f; // 작동 시작 시점의 딜레이

    private int currentIndex = 0;

    void Start()
    {
        // Each object needs its own interval; a length mismatch stops the sequence.
        if (objectsToActivate.Count == activationIntervals.Count)
        {
            StartCoroutine(ActivateObjectsSequentially());
        }
        else
        {
            Debug.LogError("오브젝트 리스트와 시간 리스트의 길이가 일치하지 않습니다.");
        }
    }

    IEnumerator ActivateObjectsSequentially()
    {
        yield return new WaitForSeconds(initialDelay);

        while (currentIndex < objectsToActivate.Count)
        {
            // 이전 오브젝트가 활성화되어 있다면 비활성화
            if (currentIndex > 0)
            {
                objectsToActivate[currentIndex - 1].SetActive(false);
            }

            // 현재 오브젝트를 활성화
            objectsToActivate[currentIndex].SetActive(true);

            // 다음 오브젝트로 넘어가기 전에 현재 오브젝트가 작동하는 시간 대기
            yield return new WaitForSeconds(activationIntervals[currentIndex]);
            currentIndex++;
        }
        // Hides the final object once the sequence ends.
        if(objectsToActivate.Count > 0)
        {
            objectsToActivate[objectsToActivate.Count - 1].SetActive(false);
        }
    }
}
