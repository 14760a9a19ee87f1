/*
 * Shows talkGroup entries one at a time, each for activationInterval seconds, hiding the previous
 * one. An entry named Blank lets uiControl move and waits until ResumeFromBlank is called, then
 * goes on with no delay. At the last entry it hides the talk box and starts the NPC walking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TalkGroup : MonoBehaviour
{
    public GameObject talkBox;
    public GameObject[] talkGroup;
    public float activationInterval = 1.0f;
    float originalInterval;
    public bool stopBlanck = false;
    public UIControl uiControl;
    public NPCManager npc;

    void Start()
    {
        originalInterval = activationInterval;
        StartTalks();
    }

    public void StartTalks()
    {
        StartCoroutine(TalkSequence());
    }

    IEnumerator TalkSequence()
    {
        for (int i = 0; i < talkGroup.Length; i++)
        {
            talkGroup[i].SetActive(true);  // 현재 오브젝트를 활성화

            if (i > 0)
            {
                talkGroup[i - 1].SetActive(false);   // 이전 오브젝트를 비활성화
            }

            if (talkGroup[i].name == "Blank")
            {
                uiControl.canMove = true; // "Blank"가 활성화되면 canMove = true로 변경
                stopBlanck = true;
                yield return new WaitUntil(() => !stopBlanck);
                activationInterval = 0f;
                uiControl.canMove = false;
            }
            else
            {
                // The zero set for Blank only affects the wait right after resuming; this restores
                // the normal delay for the next entry.
                activationInterval = originalInterval;
            }

            // The last entry itself is never deactivated here, only the talk box.
            if(i == talkGroup.Length - 1)
            {
                talkBox.SetActive(false);
                npc.toGoMars = true;
            }
            yield return new WaitForSeconds(activationInterval);  // 지정한 시간 간격으로 대기
        }
    }
    public void ResumeFromBlank()
    {
        stopBlanck = false;  // "Blank"에서 벗어나도록 설정
    }
}
