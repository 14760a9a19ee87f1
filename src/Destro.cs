using UnityEngine;

public class Destro : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Destroys this object 4 seconds after it starts.
        Invoke("Des", 4f);
    }

    void Des()
    {
        Destroy(this.gameObject);
    }
   
}
