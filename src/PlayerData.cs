/*
 * Drives the UI for one player seat. Start adds HideActionEnabled to the hideaction delegate,
 * wires up the seen button when there is one, hides the win particles and finds the "playerID"
 * child text. OnEnable finds the profile image under "Mask". Every frame, LateUpdate copies the ID
 * text into playeridtext and clears isSeen while the pack object is shown. OnDisable resets the
 * seat: it clears the VIP and seen flags, shows the money text and writes "-1" as the ID.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PlayerData : MonoBehaviour
{
    long myMoney;
    public int myBoots;
    public int myPhotonID;
    public bool isPlayerPlayed;
    public bool isSeen;
    string myName;
    bool hasSeenCards, isReadyToPlay, isPlaying;
    public Text moneytext;
    public GameObject timer;
    public Button mainplayerseenbutton;
    public GameObject packobject;
    public GameObject winnerobject;
    public ParticleSystem winParticles;

    public string playerid;
    public Text playeridtext;

    public Text playerdata;

    public Image profilepic;

    public GameObject seeobject;

    bool isvip;
    // Use this for initialization
    void Start()
    {
        // Start runs once per component, so the handler is added to hideaction once.
        hideaction += HideActionEnabled;
        if (mainplayerseenbutton != null)
        {
            mainplayerseenbutton.onClick.AddListener(MainPlayerSeenButton);
        }

        winParticles.gameObject.SetActive(false);

        playerdata = transform.FindChild("playerID").GetComponent<Text>();

    }

    void OnEnable()
    {
        profilepic = transform.FindChild("Mask").transform.GetChild(0).GetComponent<Image>();
    }
    void MainPlayerSeenButton()
    {
        isSeen = true;
    }

    public void DownloadImage(string localid)
    {
        profilepic.sprite = FacebookBind.instance.fakesprite;
    }

    static Action<string, bool> ack;
    /// <summary>
    /// The delegate starts out as an empty delegate, so it can be invoked before any handler is
    /// added.
    /// </summary>
    public Action<string, bool> hideaction = delegate (string a, bool b)
    {
    };
    public void HideActionEnabled(string statename, bool ishide)
    {
        MyDebug.Log("STATENAME  #########  "+statename+"  ISHIDE "+ishide);
        // Only showing the "VVIP" state sets isvip. A hide call leaves the flag as it is, and only
        // OnDisable clears it.
        if(statename.Equals("VVIP")&&!ishide)
        {
            isvip = true;
        }
    }
    void LateUpdate()
    {

        // While the pack object is active, the seen state is cleared again on every frame.
        if (packobject.gameObject.activeSelf && isSeen)
        {
            isSeen = false;
        }
        playerid = playerdata.text;
        playeridtext.text = playerid;
    }


    void OnDisable()
    {
        isvip = false;
        isSeen = false;
        moneytext.gameObject.SetActive(true);
        // "-1" is copied into playeridtext by the next LateUpdate that runs while the seat is
        // active.
        playerdata.text = "-1";
    }

    public void DisplayWinParticles()
    {
        winParticles.gameObject.SetActive(true);
    }

    public void StopWinParticles()
    {
        winParticles.gameObject.SetActive(false);
    }
}
