/*
 * While isMoving is set, eases the object toward target, and on Q glides it back to its start
 * point and stops. Trigger contacts also end the approach: a "Meteo" collider disables this object
 * and shows roks, and a "Target" collider only stops movement. PlanetExpand turns the approach
 * back on through isMoving.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveToTarget : MonoBehaviour
{
    public Transform target; // 목표 오브젝트
    public float speed = 2f; // 이동 속도
    public GameObject roks;
    private Vector3 oriPos;
    private Quaternion oriRot;
    public bool isMoving;

    void Start()
    {
        oriPos = transform.position;
        oriRot = transform.rotation;
        isMoving = true;
    }
    void Update()
    {
        // 이동
        if (isMoving)
        {
            // Each frame covers a speed*deltaTime share of the remaining gap, so the object slows
            // as it nears the target; at speed 2 and 60 fps that share is about 3.3%.
            transform.position = Vector3.Lerp(transform.position, target.position, speed * Time.deltaTime);
        }
        

        // Each Q press starts its own return coroutine.
        if(Input.GetKeyDown(KeyCode.Q))
        {
            ResetPos();
        }

        
    }

    public void ResetPos()
    {
        StartCoroutine(MoveBackToOriginalPosition());
    }

    /// <summary>
    /// Smoothly moves the object back to its original position.
    /// </summary>
    private IEnumerator MoveBackToOriginalPosition()
    {
        float time = 0f;
        Vector3 startPos = transform.position;

        // time reaches 1 after about 1/speed seconds, so at speed 2 the return takes about half a
        // second.
        while (time < 1f)
        {
            time += Time.deltaTime * speed;
            transform.position = Vector3.Lerp(startPos, oriPos, time);
            yield return null;
        }

        transform.position = oriPos; // Ensure the position is exactly the original position.
        isMoving = false;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Meteo"))
        {
            // Deactivating this object also stops its Update and any running coroutines.
            this.gameObject.SetActive(false);
            if (roks != null)
            {
                roks.SetActive(true);
            }

             Debug.Log("Collision with Meteo detected. Object is now inactive.");
        }
        else if(other.CompareTag("Target"))
        {
            isMoving = false;
            print("닿음");
           
            

        }
    }
   
}
