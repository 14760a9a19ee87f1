using UnityEngine;

/// <summary>
/// Sets the handle moving as soon as the scene starts.
/// </summary>
public class StartImformation : MonoBehaviour
{
    public HandleRotation rot;
    // Start is called before the first frame update
    void Start()
    {
        rot.isMove = true;
       
    }

  
}
