/*
 * Deactivates its game object in LateUpdate once img shows the sprite named chips_00057; disabling
 * it then resets img.sprite to spr.
 */
using UnityEngine;
using UnityEngine.UI;


public class ChipsAnimatorStop : MonoBehaviour
{
    public Image img;
    public Sprite spr;
    public Animator anim;

    private void Start()
    {
    }

    private void LateUpdate()
    {
        if (img != null && img.sprite != null && img.sprite.name.Equals("chips_00057"))
        {
            base.gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        img.sprite = spr;
    }
}
