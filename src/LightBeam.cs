using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Casts a beam up from the ship, bouncing off what it hits up to maxReflections times, and turns
/// red on a targetTag collider.
/// </summary>
public class LightBeam : MonoBehaviour
{
    public Transform spaceshipTransform;  // 우주선의 transform
    public float maxDistance = 100f;      // 광선의 최대 거리
    public int maxReflections = 5;        // 광선의 최대 반사 횟수
    public string targetTag = "Target";   // 목표 물체 태그

    public float beamWidth = 0.1f;        // 광선의 두께
    public LineRenderer lineRenderer;    // 광선 시각화를 위한 LineRenderer
    [Header("Ray Colors")]
    public Color startColor = Color.yellow; // 광선 시작 색상
    public Color endColor = Color.yellow;  // 광선 끝 색상
    public Color hitStartColor = Color.red; // 목표 적중 시 시작 색상
    public Color hitEndColor = Color.red;  // 목표 적중 시 끝 색상

    public GameObject clear;
    

    private GameObject currentTarget;     // 현재 충돌 중인 타겟
    private Color originalImageColor;

    void Start()
    {
        // Replaces any Inspector value, so a LineRenderer must be on this object.
        lineRenderer =  GetComponent<LineRenderer>();
        lineRenderer.startWidth = beamWidth;
        lineRenderer.endWidth = beamWidth;
        // A plain sprite material lets startColor and endColor show on the line.
        lineRenderer.material = new Material(Shader.Find("Sprites/Default"));

        ResetRayColor();
        // 초기 위치 설정
        lineRenderer.positionCount = 1;
        lineRenderer.SetPosition(0, transform.position);
        

        
    }

    void Update()
    {
        CastBeam();
    }

    void CastBeam()
    {
        Vector3 origin = transform.position;
        Vector3 direction = spaceshipTransform.up; // 우주선의 up 방향
        int currentReflections = 0;
        GameObject hitTarget = null;

        // Rebuilt each frame from a single start point, so earlier bounces do not remain.
        lineRenderer.positionCount = 1;
        lineRenderer.SetPosition(0, origin);

        while (currentReflections < maxReflections)
        {
            Ray ray = new Ray(origin, direction);
            // Any collider counts, and each bounce adds one point; with 5 bounces the line can
            // have up to 6 points.
            if (Physics.Raycast(ray, out RaycastHit hit, maxDistance))
            {
                lineRenderer.positionCount += 1;
                lineRenderer.SetPosition(lineRenderer.positionCount - 1, hit.point);

                if (hit.collider.CompareTag(targetTag))
                {
                    hitTarget = hit.collider.gameObject;
                    SetRayColor(hitStartColor, hitEndColor);
                    break;
                }

                // The next cast starts just off the hit point, so it cannot hit the same surface again
                // at once.
                direction = Vector3.Reflect(direction, hit.normal);
                origin = hit.point + direction * 0.01f;
                currentReflections++;
            }
            else
            {
                lineRenderer.positionCount += 1;
                // A miss draws the beam out to maxDistance and ends the bounces.
                lineRenderer.SetPosition(lineRenderer.positionCount - 1, origin + direction * maxDistance);
                break;
            }
        }

        UpdateTargetColor(hitTarget);

        if (hitTarget == null)
        {
            ResetRayColor();
        }
    }

    void UpdateTargetColor(GameObject hitTarget)
    {
        // 이전 타겟의 색상 초기화
        if (currentTarget != null && currentTarget != hitTarget)
        {
            ResetTargetColor(currentTarget);
        }

        // 현재 타겟의 색상을 변경
        if (hitTarget != null)
        {
            SetTargetColor(hitTarget, Color.red);
            // Called every frame the target is hit, so many CLear calls build up; the first runs 2
            // seconds after the first hit.
            Invoke("CLear", 2);
        }

        // 현재 타겟 업데이트
        currentTarget = hitTarget;
    }

    void SetTargetColor(GameObject target, Color color)
    {
        // Cube의 자식 Image 컴포넌트 찾기
        Image childImage = target.GetComponentInChildren<Image>();
        if (childImage != null)
        {
            // Each newly hit target's own colour is stored, to be put back when the beam leaves it.
            if (target != currentTarget) // 최초 저장
            {
                originalImageColor = childImage.color;
            }

            childImage.color = color;
        }
    }

    void ResetTargetColor(GameObject target)
    {
        // Cube의 자식 Image 컴포넌트 찾기
        Image childImage = target.GetComponentInChildren<Image>();
        if (childImage != null)
        {
            childImage.color = originalImageColor;
        }
    }

    void SetRayColor(Color start, Color end)
    {
        lineRenderer.startColor = start;
        lineRenderer.endColor = end;
    }

    void ResetRayColor()
    {
        lineRenderer.startColor = startColor;
        lineRenderer.endColor = endColor;
    }

    void CLear()
    {
        clear.SetActive(true);
    }
}
