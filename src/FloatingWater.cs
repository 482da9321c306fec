/*
 * Copies the asset's sprites list into sequencesprites at Start and again on every enable, so the
 * array matches the asset whenever the object is re-enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class FloatingWater : MonoBehaviour
{
    public Sprite[] sequencesprites;
    public Image img;
    public bool isAnimation;
    public FloatingObject floatobject;
    public int indexpos;
    public  float delay = 0.1f;
    public  float gap = 1f;
    // Start is called before the first frame update
    void Start()
    {
        sequencesprites = floatobject.sprites.ToArray();
    }
    private void OnEnable()
    {
        sequencesprites = floatobject.sprites.ToArray();
    }

    public void FLateUpdate()
    {

    }
}
