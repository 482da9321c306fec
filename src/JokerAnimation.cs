/*
 * Drives a dealer Image through sprite sequences from FixedUpdate. SwitchCodeOperation moves code
 * forward every three seconds, from -1 through 0 to 8 and then back to 0. SwitchAnimationState
 * maps each code to a sprite list, or to the idle sprite at code 8. AnimationSprites then shows
 * one frame of that list per gap interval and plays it once per code. The issingletime flag is
 * what lets the three-second switch start the next playback.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JokerAnimation : MonoBehaviour
{
    public List<Sprite> jokereyeanimations;
    public List<Sprite> jokersmiles;
    public List<Sprite> jokerheadanimations;
    public Sprite idlejokersprite;
    public Image dealerimage;
    public float delay = 0.1f;
    public float gap = 1f;
    public int indexpos = 0;
    public bool issingletime;
    public bool isAnimation = false;
    public int code = -1;
    public float switchTime;

    // Use this for initialization
    void Start()
    {
        indexpos = -1;
        issingletime = false;
    }

    void OnEnable()
    {
        indexpos = -1;
        issingletime = false;
        // Timing starts at enable, so the first code change, from -1 to 0, comes just over three
        // seconds later.
        switchTime = Time.time;
    }

    void FixedUpdate()
    {
        SwitchCodeOperation();
        SwitchAnimationState();
    }

    void SwitchCodeOperation()
    {
        if ((Time.time - switchTime) > 3.0f)
        {
            switchTime = Time.time;
            issingletime = false;
            // Codes run 0 to 8, so one full cycle lasts about 27 seconds.
            code++;
            if (code > 8)
            {
                code = 0;
            }
        }
    }

    void SwitchAnimationState()
    {
        // Code -1 falls through to the default case, so the Image is left alone until the first
        // switch.
        switch (code)
        {
            case 0:
                AnimationSprites(jokereyeanimations);
                break;
            case 1:
                AnimationSprites(jokerheadanimations);
                break;
            case 2:
                AnimationSprites(jokersmiles);
                break;
            case 3:
                AnimationSprites(jokereyeanimations);
                break;
            case 4:
                AnimationSprites(jokerheadanimations);
                break;
            case 5:
                AnimationSprites(jokereyeanimations);
                break;
            case 6:
                AnimationSprites(jokereyeanimations);
                break;
            case 7:
                AnimationSprites(jokereyeanimations);
                break;
            case 8:
                dealerimage.sprite = idlejokersprite;
                break;
            default:
                break;
        }
    }

    public void AnimationSprites(List<Sprite> sequencesprites)
    {
        // Once a sequence ends, this stays true until the next code switch, which stops it
        // replaying within the same window.
        if (!issingletime)
        {
            // Here delay holds the time of the last frame rather than a duration. With delay 0.1
            // and gap 1, the first frame appears only after Time.time passes 1.1.
            if ((Time.time - delay) > gap)
            {
                delay = Time.time;
                // The index advances before display from -1, so with Count 5 the ticks show indices
                // 0 to 4, then idle. An empty list goes straight to idle.
                if (indexpos < sequencesprites.Count)
                {
                    indexpos++;
                }

                if (indexpos < sequencesprites.Count)
                {
                    dealerimage.sprite = sequencesprites[indexpos];
                }

                if (indexpos >= sequencesprites.Count)
                {
                    issingletime = true;
                    // Going back to -1 makes the next playback start at index 0.
                    indexpos = -1;
                    dealerimage.sprite = idlejokersprite;
                }
            }
        }
    }

    void Reset()
    {
        // Going back to -1 means that after re-enabling, nothing animates until the first
        // three-second switch.
        code = -1;
        indexpos = 0;
    }

    void OnDisable()
    {
        Reset();
    }

}
