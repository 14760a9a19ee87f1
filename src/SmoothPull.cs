/*
 * Pulls the object toward target at pullSpeed units per second whenever it is within pullRadius,
 * and draws that radius in the editor.
 */
using UnityEngine;

public class SmoothPull : MonoBehaviour
{
    public Transform target;
    public float pullSpeed = 5f;
    public float pullRadius = 10f;
    // Update is called once per frame
    void Update()
    {
        if(target != null && Vector3.Distance(transform.position, target.position) <= pullRadius)
        {
            // MoveTowards limits the step to the remaining distance, so the object stops on the
            // target and does not overshoot.
            transform.position = Vector3.MoveTowards(transform.position, target.position, pullSpeed * Time.deltaTime);
        }
    }

    private void OnDrawGizmos()
    {
        if (target != null)
        {
            // 끌어당기는 범위를 시각적으로 표시
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(transform.position, pullRadius);
        }
    }
}
