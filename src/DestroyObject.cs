using UnityEngine;

public class DestroyObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Calls the method below by name two seconds after Start, which removes this GameObject.
        Invoke("Destroy",2f);
    }
    void Destroy()
    {
        Destroy(this.gameObject);
    }
}
