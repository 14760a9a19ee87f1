using UnityEngine;

/// <summary>
/// Has no behaviour.
/// </summary>
public class BeamTarget : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void Update()
    {

    }
}
