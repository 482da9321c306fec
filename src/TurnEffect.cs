/*
 * Plays the asset's winnereffect frames once, one per gap seconds, then deactivates the
 * GameObject; frames are reloaded and the index and flag reset on every enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurnEffect : MonoBehaviour
{
    public Sprite[] sequencesprites;
    public Image img;
    public bool isAnimation;
    public FloatingObject floatobject;
    public bool issingletime=false;
    public int indexpos;
    public float delay = 0.1f;
    public float gap = 1f;
    // Start is called before the first frame update
    void Start()
    {
        sequencesprites = floatobject.winnereffect.ToArray();
        indexpos = -1;
    }
    private void OnEnable()
    {
        sequencesprites = floatobject.winnereffect.ToArray();
        indexpos = -1;
        issingletime = false;
    }

    // Update is called once per frame
    void Update()
    {
        // delay stores the time of the last frame shown; indexpos starts at -1 so the first step
        // shows frame 0.
        if (!issingletime && isAnimation && Time.time - delay > gap)
        {
            delay = Time.time;
            if (indexpos < sequencesprites.Length)
            {
                indexpos++;
            }

            // Past the last frame the index resets to 0 and, since execution continues, the image
            // is left on frame 0 while the object is hidden.
            if (indexpos >= sequencesprites.Length)
            {
                issingletime = true;
                indexpos = 0;
                gameObject.SetActive(false);
            }
            img.sprite = sequencesprites[indexpos];
        }
    }
}
