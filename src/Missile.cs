/*
 * A homing projectile. Given a target through SetTarget, it steers straight at the target each
 * frame; once it is within one frame's travel, it adds 100 points through GameManager and destroys
 * itself. Without a target, it flies along its own forward axis and destroys itself after lifeTime
 * seconds. Touching a trigger tagged "Meteo_1" instead shows a pooled particle from ObjectPool,
 * adds 50 points and destroys both objects.
 */
using UnityEngine;

public class Missile : MonoBehaviour
{
    private Transform target;
    public float speed = 10f;
    public GameObject particle;
    private GameManager gameManager;
    public float explosionRadius = 2f;
    /// <summary>
    /// Seconds a target-less missile survives. timer only advances while target is null, so a
    /// missile whose target is destroyed mid-flight starts its countdown from that moment.
    /// </summary>
    private float lifeTime = 4f;
    private float timer;

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
    }

    void Start()
    {
        timer = 0f;

        // Looked up once; if it is absent, scoring is skipped but the missile still flies and
        // destroys things.
        gameManager = FindObjectOfType<GameManager>();
        if (gameManager == null)
        {
            Debug.LogWarning("GameManager를 찾을 수 없습니다.");
        }
    }

    void Update()
    {
        if (target == null)
        {
            timer += Time.deltaTime;

            if (timer >= lifeTime)
            {
                Destroy(gameObject);
                return;
            }

            MoveForward();
            return;
        }

        MoveTowardsTarget();
    }

    private void MoveForward()
    {
        // Translate defaults to local space, so a missile that loses its target keeps the heading
        // LookRotation last gave it.
        transform.Translate(Vector3.forward * speed * Time.deltaTime);
    }

    private void MoveTowardsTarget()
    {
        Vector3 direction = target.position - transform.position;
        float distanceThisFrame = speed * Time.deltaTime;

        // The arrival test uses this frame's step: at speed 10 and a 0.02 s frame, the missile
        // explodes once it is within 0.2 units, so it never overshoots and circles the target.
        if (direction.magnitude <= distanceThisFrame)
        {
            Explode();
            return;
        }

        transform.rotation = Quaternion.LookRotation(direction);
        transform.Translate(direction.normalized * distanceThisFrame, Space.World);
    }

    private void Explode()
    {

        if (gameManager != null)
        {
            gameManager.AddScore(100);  // 점수 추가
        }

        Destroy(gameObject);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Meteo_1"))
        {
            ActivateParticle(other.transform.position);
            if (gameManager != null)
            {
                gameManager.AddScore(50);
            }
            Destroy(other.gameObject);
            Destroy(gameObject);
        }
    }

    private void ActivateParticle(Vector3 position)
    {
        // GetParticle already activates the object it returns, so the position is set right after
        // it becomes visible.
        GameObject pooledParticle = ObjectPool.Instance?.GetParticle();
        if (pooledParticle != null)
        {
            pooledParticle.transform.position = position;
            pooledParticle.SetActive(true);
        }
        else
        {
            Debug.LogWarning("ActivateParticle: 파티클을 가져올 수 없습니다.");
        }
    }


    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, explosionRadius);
    }
}
