/*
 * Fires Missile prefabs from launchPosition at colliders tagged Meteo, Meteo_1, Meteo_2 or Meteo_3
 * inside detectionRadius, once when the scene starts and again each time Q is pressed. Each
 * matching collider gets its own missile aimed at that collider's transform, so an object with
 * several tagged colliders draws several missiles. If a Q press finds no tagged collider, one
 * unguided missile flies along launchPosition.forward and is removed after three seconds.
 */
using UnityEngine;

public class MissileManager : MonoBehaviour
{
    public GameObject missilePrefab;
    public float detectionRadius = 10f;
    public Transform launchPosition;
    public float missileSpeed = 5f;
    public bool isShout;

    void Start()
    {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, detectionRadius);
        foreach (Collider collider in hitColliders)
        {
            if (collider.CompareTag("Meteo") || collider.CompareTag("Meteo_1") || collider.CompareTag("Meteo_2") || collider.CompareTag("Meteo_3"))
            {
                // Spawned with identity rotation; Missile.MoveTowardsTarget turns it toward the
                // target on its first Update.
                GameObject missile = Instantiate(missilePrefab, launchPosition.position, Quaternion.identity);
                Missile missileComponent = missile.GetComponent<Missile>();
                missileComponent.SetTarget(collider.transform);
            }
        }
    }


    void Update()
    {
        // Q 키를 누르면 미사일 발사
        if (Input.GetKeyDown(KeyCode.Q))
        {
            LaunchMissiles();
        }
    }

    void LaunchMissiles()
    {
        isShout = true;
        print(isShout);
        // The sphere is centered on this object, not on launchPosition, so the launch point can
        // sit outside the searched area.
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, detectionRadius);
        print(hitColliders.Length);
        bool hasTarget = false;

        // This first pass only checks whether any tag matches and stops at the first hit; the
        // second pass below does the launching.
        foreach (Collider collider in hitColliders)
        {
            if (collider.CompareTag("Meteo") || collider.CompareTag("Meteo_1") || collider.CompareTag("Meteo_2") || collider.CompareTag("Meteo_3"))
            {
                hasTarget = true;
                break;
            }
        }

        if (!hasTarget)
        {
            GameObject missileWithNoTarget = Instantiate(missilePrefab, launchPosition.position, Quaternion.identity);
            // With no target, Missile moves along its local forward, so LookAt points that forward
            // the way the launcher faces.
            missileWithNoTarget.transform.LookAt(missileWithNoTarget.transform.position + launchPosition.forward);
            Debug.Log("Missile launched with no targets.");

            // Three seconds is shorter than Missile's four-second lifetime, so this Destroy
            // removes the missile first.
            Destroy(missileWithNoTarget, 3f);
            return;
        }

        foreach (Collider collider in hitColliders)
        {
            if (collider.CompareTag("Meteo") || collider.CompareTag("Meteo_1") || collider.CompareTag("Meteo_2") || collider.CompareTag("Meteo_3"))
            {
                GameObject missile = Instantiate(missilePrefab, launchPosition.position, Quaternion.identity);
                Missile missileComponent = missile.GetComponent<Missile>();
                missileComponent.SetTarget(collider.transform);
                Debug.Log("Missile launched at: " + collider.name);
            }
        }
    }

    void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, detectionRadius);
    }
}
