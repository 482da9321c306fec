/*
 * Drives the table-selection screen and keeps the table's UI in step with round state every frame.
 * Each table button stores the sprites to apply and a mode string in nolimit, hides the table
 * image and raises isloading. A delayed ChangeSprite then applies the sprites and clears
 * isloading. LateUpdate reads these fields each frame to show the loading indicator, hide or show
 * other players' money text by mode, mark the main player as seen, and update the pot text. It
 * also limits visible winners and resets round state whenever commonpopup is open. The static
 * instance is assigned in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TableChangeIDs : MonoBehaviour
{
    public static TableChangeIDs instance;
    [SerializeField]
    Button publicbtn;
    [SerializeField]
    Button privatebtn;
    [SerializeField]
    Button buttona;
    [SerializeField]
    Button buttonb;
    [SerializeField]
    Button buttonc;
    [SerializeField]
    Button buttond;
    [SerializeField]
    Button buttone;
    [SerializeField]
    Button vvipbutton;
    [SerializeField]
    Image table_bg;
    [SerializeField]
    Image RoomBg;
    [SerializeField]
    Sprite Spr_Blue;
    [SerializeField]
    Sprite Spr_Coffee;
    [SerializeField]
    Sprite Spr_DarkBlue;
    [SerializeField]
    Sprite Spr_Gold;
    [SerializeField]
    Sprite Spr_Green;
    [SerializeField]
    Sprite Spr_Orange;
    [SerializeField]
    Sprite Spr_Pink;
    [SerializeField]
    Sprite Spr_BG_Coffee;
    [SerializeField]
    Sprite Spr_BG_Darkblue;
    [SerializeField]
    Sprite Spr_BG_Gold;
    [SerializeField]
    Sprite Spr_BG_Green;
    [SerializeField]
    Sprite Spr_BG_Regular;
    Sprite cursprite;
    Sprite bgsprite;
    /// <summary>
    /// Mode tag read by LateUpdate. "VVIP", "PRIVATE" and "NOLIMIT" hide other players' money,
    /// "PLAYNOW" shows it, and the initial empty string triggers neither branch.
    /// </summary>
    public string nolimit = string.Empty;

    [SerializeField]
    List<PlayerData> players;
    [SerializeField]
    GameObject commonpopup;
    [SerializeField]
    Text nextround;
    [SerializeField]
    bool isGameWinner;
    [SerializeField]
    GameObject winnerObject;
    [SerializeField]
    GameObject chipsamount;
    [SerializeField]
    GameObject loadingobject;
    [SerializeField]
    GameObject hammerobject;
    [SerializeField]
    GameObject slideshowobject;
    /// <summary>
    /// Winner objects seen since the last reset, in the order first found. It is cleared only while
    /// commonpopup is active.
    /// </summary>
    List<GameObject> collectedWinners = new List<GameObject>();

    bool isloading;
    public Text totalamounttext;
    public bool gamestart;
    bool isOneTime;

    public GameObject player1card;

    private void Start()
    {
        buttona.onClick.AddListener(ChangeSpriteA);
        buttonb.onClick.AddListener(ChangeSpriteB);
        buttonc.onClick.AddListener(ChangeSpriteC);
        buttond.onClick.AddListener(ChangeSpriteD);
        buttone.onClick.AddListener(ChangeSpriteE);
        vvipbutton.onClick.AddListener(VVIpButton);
        publicbtn.onClick.AddListener(PublicOperation);
        privatebtn.onClick.AddListener(PrivateOperation);
        instance = this;
    }

    private void ImageDeActive()
    {
        table_bg.gameObject.SetActive(false);
    }

    private void ImageActive()
    {
        table_bg.gameObject.SetActive(true);
    }

    void PublicOperation()
    {
        nolimit = "PLAYNOW";
    }

    void PrivateOperation()
    {
        nolimit = "PRIVATE";
    }

    void VVIpButton()
    {
        ImageDeActive();
        // Invoke looks up the method by its name string, so renaming ChangeSprite silently breaks
        // the swap. PlayerActionDeactivate runs at 1.5s, half a second after the sprites change at
        // 1s.
        Invoke("ChangeSprite", 1f);
        isloading = true;
        cursprite = Spr_Gold;
        bgsprite = Spr_BG_Gold;
        Invoke("PlayerActionDeactivate", 1.5f);
        nolimit = "VVIP";
    }

    /// <summary>
    /// Counts the main player (index 0) unconditionally, plus every other player who is active,
    /// showing the see object and not packed. The count must exceed 2, so at least two others must
    /// qualify. Example: index 0 plus players 2 and 3 gives 3, so the result is true; index 0 plus
    /// one other gives 2, so false. An empty list gives 0, so false.
    /// </summary>
    public bool IsPlayerSeeActivate
    {
        get {
            bool isseeon = false;
            int seenOnActiveCount = 0;
            for (int i = 0; i < players.Count; i++)
            {
                if (i == 0)
                {
                    seenOnActiveCount = seenOnActiveCount + 1;
                }
                else if(players[i].gameObject.activeSelf && players[i].seeobject.activeSelf && !players[i].packobject.activeSelf)
                {
                    seenOnActiveCount = seenOnActiveCount + 1;
                }
            }

            if(seenOnActiveCount > 2)
            {
                isseeon = true;
            }
            return isseeon;
        }
    }

    void PlayerActionDeactivate()
    {
        // Index 0 is skipped, so only the other seats get their actions hidden for the VVIP table.
        for(int i=0; i < players.Count; i++)
        {
            if (i != 0)
            {
                players[i].HideActionEnabled("VVIP", false);
            }
        }
    }

    void ChangeSpriteA()
    {
        ImageDeActive();
        // The A table waits 1s before applying the sprites, while B to E wait 2.5s. isloading
        // stays true, and the loading object stays shown, until ChangeSprite runs.
        Invoke("ChangeSprite", 1f);
        isloading = true;
        cursprite = Spr_Blue;
        bgsprite = Spr_BG_Regular;
        nolimit = "NOLIMIT";
    }

    void ChangeSpriteB()
    {
        cursprite = Spr_DarkBlue;
        bgsprite = Spr_BG_Darkblue;
        ImageDeActive();
        isloading = true;
        Invoke("ChangeSprite", 2.5f);
        nolimit = "NOLIMIT";
    }

    void ChangeSpriteC()
    {
        cursprite = Spr_Coffee;
        bgsprite = Spr_BG_Coffee;
        ImageDeActive();
        isloading = true;
        Invoke("ChangeSprite", 2.5f);
        nolimit = "NOLIMIT";
    }

    void ChangeSpriteD()
    {
        cursprite = Spr_Coffee;
        bgsprite = Spr_BG_Coffee;
        ImageDeActive();
        isloading = true;
        Invoke("ChangeSprite", 2.5f);
        nolimit = "NOLIMIT";
    }

    void ChangeSpriteE()
    {
        cursprite = Spr_Green;
        bgsprite = Spr_BG_Green;
        ImageDeActive();
        isloading = true;
        Invoke("ChangeSprite", 2.5f);
        nolimit = "NOLIMIT";
    }

    private void LateUpdate()
    {

        // The loading indicator follows isloading on every frame, so anything that sets isloading
        // controls it.
        if (isloading)
        {
            loadingobject.gameObject.SetActive(true);
        }

        if (!isloading)
        {
            loadingobject.gameObject.SetActive(false);
        }

       

        if (gamestart)
        {
            // Marks the main player as seen once per round, when their seen button is gone, their
            // timer is running, they have not packed and no winner is showing. isOneTime blocks
            // repeats until a winner appears or commonpopup opens.
            if (players[0].gameObject.activeSelf && !players[0].mainplayerseenbutton.gameObject.activeSelf && players[0].timer.activeSelf && !players[0].packobject.gameObject.activeSelf && !isOneTime && !winnerObject.activeSelf)
            {
                players[0].isSeen = true;
                isOneTime = true;
            }
        }

        
        // Also treats the main player as seen whenever their first card's Image is enabled while
        // their timer runs. This check repeats every frame with no one-time guard.
        if (player1card.transform.childCount > 0 && players[0].timer.activeSelf && player1card.transform.GetChild(0).gameObject.GetComponent<Image>().enabled)
        {
            players[0].isSeen = true;
        }
        

        if (nolimit.Equals("VVIP") || nolimit.Equals("PRIVATE") || nolimit.Equals("NOLIMIT"))
        {
            for (int i = 0; i < players.Count; i++)
            {
                if (i == 0)
                    continue;
                if (players[i].moneytext.gameObject.activeSelf)
                {
                    players[i].moneytext.gameObject.SetActive(false);
                }
            }
            // For VVIP and NOLIMIT the table sprite is reassigned to cursprite each frame, not
            // only when ChangeSprite runs.
            if (nolimit.Equals("VVIP") || nolimit.Equals("NOLIMIT"))
            {
                table_bg.sprite = cursprite;
            }
        }

        if (nolimit.Equals("PLAYNOW"))
        {
            for (int i = 0; i < players.Count; i++)
            {
                if (i == 0)
                    continue;
                if (!players[i].moneytext.gameObject.activeSelf)
                {
                    players[i].moneytext.gameObject.SetActive(true);
                }
            }
        }

        // The pot text is only written for positive amounts, so at zero it keeps the last value
        // shown.
        if (GamePlayController._instance.totalpotamount > 0)
        {
            totalamounttext.text = GamePlayController._instance.AddCommasOrConvertToLAndCr1(GamePlayController._instance.totalpotamount);
        }

        if (winnerObject.gameObject.activeSelf)
        {
            // Runs every frame while the winner object is visible. Resetting isOneTime lets the
            // seen-marking above fire again in the next round.
            StopOtherPlayerGameWinner();
            isOneTime = false;
        }


        if (!commonpopup.activeSelf)
        {
            // Chips are hidden only when their local y is exactly 0, so any nonzero y leaves them
            // visible.
            if (chipsamount.transform.localPosition.y == 0f)
            {
                chipsamount.gameObject.SetActive(false);
            }
        }

        // While commonpopup is open the round state is reset on each frame: the seen flag,
        // winners, animation flag and all four action buttons.
        if (commonpopup.activeSelf)
        {
            players[0].isSeen = false;
            gamestart = true;
            isOneTime = false;
            UIManager._instance.ActivateHideShowButton();
            isGameWinner = false;
            collectedWinners.Clear();
            GamePlayController._instance.IsAnimateorNot = false;
            if (!hammerobject.activeSelf)
            {
                hammerobject.SetActive(true);
            }

            if (!slideshowobject.activeSelf)
            {
                slideshowobject.SetActive(true);
            }

            if (!UIManager._instance.blindButton.GetComponent<Button>().interactable)
            {
                UIManager._instance.blindButton.GetComponent<Button>().interactable = true;
            }
            if (!UIManager._instance.showButton.GetComponent<Button>().interactable)
            {
                UIManager._instance.showButton.GetComponent<Button>().interactable = true;
            }
            UIManager._instance.sideShowButton.GetComponent<Button>().interactable = true;
            UIManager._instance.chaalButton.GetComponent<Button>().interactable = true;
        }


        // This runs after the popup block, which sets isSeen to false. So in a frame where
        // commonpopup is active, the hammer and slideshow it just enabled end up hidden again.
        if (!players[0].isSeen)
        {
            hammerobject.SetActive(false);
            slideshowobject.SetActive(false);
        }
    }

    void StopOtherPlayerGameWinner()
    {
        // Scans players in index order and records each newly active winner object once. Because
        // the list is only cleared on reset, a winner hidden below stays recorded and is not added
        // again.
        for(int i=0; i < players.Count; i++)
        {
            if(players[i].winnerobject.activeSelf && !IsWinnerCollected(players[i].winnerobject))
            {
                collectedWinners.Add(players[i].winnerobject);
            }
        }

        // Only the second recorded winner is hidden. Example: if players 1 and 3 both win, the
        // list is [player 1, player 3] and player 3's object is turned off; a third entry would
        // stay visible.
        if(collectedWinners.Count > 1)
        {
            if (collectedWinners[1].activeSelf)
            {
                collectedWinners[1].gameObject.SetActive(false);
            }
        }
    }

    bool IsWinnerCollected(GameObject obj)
    {
        for(int i=0; i < collectedWinners.Count; i++)
        {
            // Matches objects by their hash codes rather than by reference equality.
            if(collectedWinners[i].GetHashCode() == obj.GetHashCode())
            {
                return true;
            }
        }
        return false;
    }

    void ChangeSprite()
    {
        ImageActive();
        // Applies both sprites chosen by the last button press, so a later press before the delay
        // elapses overrides an earlier one.
        table_bg.sprite = cursprite;
        RoomBg.sprite = bgsprite;
        isloading = false;
    }
   
}
