using UnityEngine;

public class PlanetExpand : MonoBehaviour
{
    public MoveToTarget moveToTarget;
    /// <summary>
    /// Switches MoveToTarget back on and restarts its approach toward its target.
    /// </summary>
    public void PlantClick()
    {
        print("Clicking");
        moveToTarget.enabled = true;
        moveToTarget.isMoving = true;
    }
}
