/*
 * Spins the object about its Z axis at speed degrees per second.
 */
using UnityEngine;

public class RinkleEffect : MonoBehaviour
{
    public float speed = -150;

    void LateUpdate()
    {
        transform.Rotate(Vector3.forward * speed * Time.deltaTime);
    }
}
