/*
 * After time seconds, turns on gravity for targetObject's Rigidbody. If the object is unset or has
 * no Rigidbody, it logs a warning instead.
 */
using UnityEngine;

public class GravityController : MonoBehaviour
{
    public GameObject targetObject;

    public float time;
    private void Start()
    {
        Invoke("Gravitys",time);
    }
    private void Gravitys()
    {
        if (targetObject != null && targetObject.TryGetComponent<Rigidbody>(out Rigidbody rb))
        {
            rb.useGravity = true;
        }
        else
        {
            Debug.LogWarning("targetObject에 Rigidbody가 없거나 targetObject가 설정되지 않았습니다.");
        }
    }
}
