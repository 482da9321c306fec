/*
 * Stores the sound and vibration settings in PlayerPrefs as the strings "true" and "false", shows
 * each setting on its button by swapping between an on sprite and an off sprite, and checks the
 * stored setting before playing a clip or vibrating the device. Awake publishes the instance
 * statically. Start sets the button sprites from the stored strings. Each toggle flips the stored
 * string and the sprite, and the sound toggle also stops or starts background music through
 * XMLParser. A key holding neither string leaves the sprite unchanged, and the toggles leave such
 * a key as it is.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPDataAndSoundManager : MonoBehaviour
{
    public static IAPDataAndSoundManager _instance;
    public Sprite onSprite;
    public Sprite offSprite;
    public Button soundButton;
    public Button vibrateButton;

    public bool isSoundOn = true;
    public bool isVibrationOn = true;

    public AudioClip coinSound;
    public AudioClip buttonSound;

    int howMuchAmountIBaught;
    int howManyBootsIBaught;
    // Use this for initialization
    void Awake()
    {
        // Each Awake overwrites the static reference, so the most recently awakened instance is
        // the one callers reach.
        _instance = this;
    }
    void Start()
    {
        if (PlayerPrefs.GetString("IsSoundOn")=="true")
        {
            soundButton.GetComponent<Image>().sprite = onSprite;
        }
        else if (PlayerPrefs.GetString("IsSoundOn") == "false")
        {
            soundButton.GetComponent<Image>().sprite = offSprite;
        }

        if (PlayerPrefs.GetString("IsVibrationOn")=="true")
        {
            vibrateButton.GetComponent<Image>().sprite = onSprite;
        }
        else if (PlayerPrefs.GetString("IsVibrationOn") == "false")
        {
            vibrateButton.GetComponent<Image>().sprite = offSprite;
        }
    }

    /// <summary>
    /// The stored string is read on every call, so a toggle takes effect for the next clip.
    /// </summary>
    public void PlaySound(AudioClip audioClip)
    {
        if (PlayerPrefs.GetString("IsSoundOn") == "true")
        {
            // All clips share the one AudioSource on this object, so setting a new clip and
            // calling Play cuts off any clip still playing.
            GetComponent<AudioSource>().clip = audioClip;
            GetComponent<AudioSource>().Play();
        }
    }

    public void PlayVibration()
    {
        if (PlayerPrefs.GetString("IsVibrationOn") == "true")
        {
            Handheld.Vibrate();
        }
    }

    public void ToggleSound()
    {
        // The else-if means a single call changes the setting at most once, even though the key is
        // read twice.
        if(PlayerPrefs.GetString("IsSoundOn")=="true")
        {
            PlayerPrefs.SetString("IsSoundOn","false");
            soundButton.GetComponent<Image>().sprite = offSprite;
            XMLParser.instance.stopBGmusic();
        }else if(PlayerPrefs.GetString("IsSoundOn") == "false")
        {
            PlayerPrefs.SetString("IsSoundOn", "true");
            soundButton.GetComponent<Image>().sprite = onSprite;
            XMLParser.instance.startBGmusic();
        }
    }

    public void ToggleVibration()
    {
        if(PlayerPrefs.GetString("IsVibrationOn")=="true")
        {
            PlayerPrefs.SetString("IsVibrationOn","false");
            vibrateButton.GetComponent<Image>().sprite = offSprite;
        }else if (PlayerPrefs.GetString("IsVibrationOn") == "false")
        {
            PlayerPrefs.SetString("IsVibrationOn", "true");
            vibrateButton.GetComponent<Image>().sprite = onSprite;
        }
    }
}
