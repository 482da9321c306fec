/*
 * Drives the table and menu UI of the card game: it shows and hides panels, and switches the
 * betting buttons according to whether the player has seen their cards and can cover the current
 * stake. Other scripts reach it through the static instance set in Awake. Profile editing runs in
 * stages. OpenChangeDetailsPanel loads pending name and picture indices from PlayerPrefs, and the
 * Select methods change them by sibling index. FinalizeDisplayProfileChanges then saves them and
 * pushes them to every profile display. Purchases are only shown when the completion panel opens
 * and are credited to PlayerPrefs when it closes.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so it is null before this component wakes, and a second UIManager would
    /// replace the first.
    /// </summary>
    public static UIManager _instance;

    public Transform[] downMenu;
    public Text maxBlindText;
    public Text maxChaalText;
    public Text maxAmountText;
    public Text maxPotText;
    public GameObject chaalButton;
    public GameObject blindButton;
    public GameObject packButton;
    public GameObject sideShowButton;
    public GameObject noLimitPanel;
    public GameObject notEnoughMoneyPanel;
    public GameObject leaderBoardPanel;
    public GameObject changeDetailsButton;
    public GameObject changeDetailsPanel;
    public GameObject changableNamesPanel;
    public GameObject alteredProfileNameGameobject;
    public GameObject placeHolderProfilePic;
    public GameObject supportPanel;
    public GameObject aboutPanel;
    public GameObject comingSoonPanel;
    public GameObject inappCompletePanel;
    public GameObject StayComing;
    public GameObject CheckchaalButton;
    public GameObject CheckblindButton;
    public GameObject CheckpackButton;
    public GameObject tableinfobutton;
    public GameObject inButton;
    public GameObject outButton;
    public GameObject HelpScreen;
    public GameObject variationHelp;
    public Text currentPotText;
    public Text tableMaxChaaltext;
    public Text tableMaxpottext;
    public Text tableBootAmnttext;
    public Text tableblindtext;
    public GameObject downMenuIdle;
    public GameObject downMenuPlaying;
    public GameObject showButton;
    public GameObject seeMyCardsButton;
    public Button incAmountButton;
    public Button decAmountButton;
    public Sprite incAmountButtonGray;
    public Sprite decAmountButtonGray;
    public Sprite incAmountButtonSprite;
    public Sprite decAmountButtonSprite;
    public Text betAmountText;

    public Text selectedProfileNameText;
    /// <summary>
    /// Index into listOfProfilePictures, read from PlayerPrefs in Start and written only by
    /// FinalizeDisplayProfileChanges.
    /// </summary>
    public int selectedProfilePicID;
    public int selectedProfileNameID;
    /// <summary>
    /// Rebuilt from the scene hierarchy, so an entry's index equals the sibling index of its child
    /// under ChangePicParent or ChangeNameParent.
    /// </summary>
    public List<Sprite> listOfProfilePictures;
    public List<string> listOfNames;
    /// <summary>
    /// Pending choices while the change-details panel is open. They only become the selected IDs
    /// when FinalizeDisplayProfileChanges runs.
    /// </summary>
    int tNameID;
    int tProfileID;
    public Button finalizeDisplayProfileChangesButton;
    public Button openAvailableNamesButton;
    bool hasSelectedProfileName;
    bool hasSelectedProfilePic;

    [Header("FBInfoBar Elements")]
    public GameObject FBInfoBarImage;
    public GameObject FBInfoBarName;
    [Header("SettingsPanel Elements")]
    public GameObject SettingsPanelPic;
    public GameObject SettingsPanelName;
    [Header("Others")]
    public GameObject ChangeNameParent;
    public GameObject ChangePicParent;
    public GameObject DailyRewardPanel;
    public GameObject shoeButton;
    public GameObject shoeAnimated;

    public GameObject hammerAnimated;
    public GameObject SideShowButton;
    public GameObject increaseChaalButton;
    public GameObject decreaseChaalButton;

    public GameObject[] allPlayerChairs;
    private int amountOfBoots;
    /// <summary>
    /// Shared by IncreaseChaalAmount and DecreaseChaalAmount. Each call succeeds only while it is 0
    /// or 1, so two changes in any mix go through and a third is ignored.
    /// </summary>
    private int howManyTimesIsItPossibleToIncOrDecAmount;
    /// <summary>
    /// Set when the purchase panel opens and read when it closes to decide what to credit and how
    /// much.
    /// </summary>
    private int valueJustPurchased;

    public TableSpriteSelector tableSpriteSelector;
    public GameObject tableGameobject;
    public Sprite[] tables;

    [Header("Win")]
    public WinParticles winParticlesPanel;


    void Awake () {

        // Awake runs before any Start, so other components can use _instance in their own Start.
        _instance = this;
    }

    /// <summary>
    /// Uses interactable rather than enabled, so the buttons stay visible but greyed and
    /// unclickable.
    /// </summary>
    public void DisableHideShowButton() {
        blindButton.GetComponent<Button>().interactable = false;
        showButton.GetComponent<Button>().interactable = false;
        chaalButton.GetComponent<Button>().interactable = false;
    }

    public void ActivateHideShowButton() {
        blindButton.GetComponent<Button>().interactable = true;
        showButton.GetComponent<Button>().interactable = true;
        chaalButton.GetComponent<Button>().interactable = true;
    }


    void Start () {
        changeDetailsButton.SetActive (true);
        tableinfobutton.SetActive(false);
        // GetInt returns 0 for a missing key, so on first run the first name and the first picture
        // are used.
        selectedProfileNameID = PlayerPrefs.GetInt ("SelectedProfileNameID");
        selectedProfilePicID = PlayerPrefs.GetInt ("SelectedProfilePicID");
        // Must come after the IDs are loaded, because it indexes the lists with them. An ID at or
        // beyond the child count throws.
        UpdateListOfNameAndPics ();

        noLimitPanel.SetActive (false);

        // Hides every bottom menu and then shows only the first one, whatever state the scene was
        // saved in.
        foreach (Transform downMenu in downMenu) {
            downMenu.gameObject.SetActive (false);
        }

        downMenu[0].gameObject.SetActive (true);

        aboutPanel.SetActive (false);
        supportPanel.SetActive (false);
    }

    public void UpdateListOfNameAndPics () {
        listOfNames.Clear ();
        listOfProfilePictures.Clear ();

        for (int i = 0; i < ChangePicParent.transform.childCount; i++) {
            // Each picture button keeps its sprite on its first child. The sprite takes the same
            // index as the button's sibling position.
            listOfProfilePictures.Add (ChangePicParent.transform.GetChild (i).GetChild (0).GetComponent<Image> ().sprite);
        }
        for (int i = 0; i < ChangeNameParent.transform.childCount; i++) {
            listOfNames.Add (ChangeNameParent.transform.GetChild (i).GetChild (0).GetComponent<Text> ().text);
        }

        UpdatePicAndNameLocally ();
    }

    public void SwitchTableToSameTable1 () {
        GamePlayController._instance.SwitchRandomRoom ();
    }
    public void switchedTableRandom () {
        GamePlayController._instance.JoinARandomRoom (1);
    }

    public void BootThrowStarting () {
        // Zero or fewer boots only brings up the popup and changes nothing.
        if (WebServiceData._webInstance.userJSON.totalSho <= 0) {
            GamePlayController._instance.EnablePopUp("Not enough boots.\nBut you can purchase\nmore from store.");
        } else {
            // The local count is decremented first, so the update sent to WebServiceData and the
            // shoe button label both carry the reduced value.
            WebServiceData._webInstance.userJSON.totalSho--;

            WebServiceData._webInstance.UpdateUserChips(WebServiceData._webInstance.userJSON.userChips, WebServiceData._webInstance.userJSON.totalHammer, WebServiceData._webInstance.userJSON.totalSho);

            GamePlayController._instance.updateUserChips();
            shoeButton.transform.GetChild(0).GetComponent<Text>().text = WebServiceData._webInstance.userJSON.totalSho.ToString();
            GamePlayController._instance.EnablePopUp("Choose whom to \nthrow this boot.");
            GamePlayController._instance.downMenu[1].SetActive(false);
            GamePlayController._instance.downMenu[0].SetActive(true);
            // Turns on the click handlers of the four seats so the player can choose a target. The
            // shoe button is hidden so another boot cannot start meanwhile.
            allPlayerChairs[0].GetComponent<Button>().enabled = true;
            allPlayerChairs[1].GetComponent<Button>().enabled = true;
            allPlayerChairs[2].GetComponent<Button>().enabled = true;
            allPlayerChairs[3].GetComponent<Button>().enabled = true;
            shoeButton.SetActive(false);
        }
    }

    public void BootThrowAction(int indexID) {
    }


    public void IncreaseChaalAmount() {
        if (howManyTimesIsItPossibleToIncOrDecAmount <= 1) {
            howManyTimesIsItPossibleToIncOrDecAmount++;
            // Doubles the amount, for example 100 becomes 200.
            GamePlayController._instance.currentChaalAmount += GamePlayController._instance.currentChaalAmount;
        }
    }

    public void DecreaseChaalAmount() {
        if (howManyTimesIsItPossibleToIncOrDecAmount <= 1) {
            howManyTimesIsItPossibleToIncOrDecAmount++;
            // Subtracts half, for example 100 becomes 50.
            GamePlayController._instance.currentChaalAmount -= GamePlayController._instance.currentChaalAmount / 2;
        }
    }

    /// <summary>
    /// Replaces the live action buttons with the Check set. Check chaal appears if the cards have
    /// been seen and Check blind if not; Check pack always appears.
    /// </summary>
    public void DisableChaalAndBlindButtons () {
        blindButton.gameObject.SetActive (false);
        packButton.gameObject.SetActive (false);
        showButton.gameObject.SetActive (false);
        SideShowButton.gameObject.SetActive (false);
        GamePlayController._instance.HammerButton.gameObject.SetActive (false);

        if (GamePlayController._instance.hasSeenCards) {
            CheckchaalButton.gameObject.SetActive (true);
            CheckblindButton.gameObject.SetActive (false);
        } else {
            CheckchaalButton.gameObject.SetActive (false);
            CheckblindButton.gameObject.SetActive (true);
        }

        CheckpackButton.gameObject.SetActive (true);
    }

    /// <summary>
    /// The counterpart of DisableChaalAndBlindButtons: it shows chaal or blind depending on
    /// hasSeenCards and hides the whole Check set.
    /// </summary>
    public void EnableChaalAndBlindButtons () {
        if (GamePlayController._instance.hasSeenCards) {
            chaalButton.gameObject.SetActive (true);
            blindButton.gameObject.SetActive (false);
            // Affordable when chips are at least the current stake. Otherwise the Button component
            // is disabled and the image alpha drops from 255 to 150, which is the only visual cue
            // because enabled does not trigger the button's disabled colour.
            if (WebServiceData._webInstance.userJSON.userChips >= GamePlayController._instance.currentStakeAmount) {
                chaalButton.GetComponent<Button>().enabled = true;
                chaalButton.GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
            } else {
                chaalButton.GetComponent<Button>().enabled = false;
                chaalButton.GetComponent<Image> ().color = new Color32 (255, 255, 255, 150);
            }
        } else {
            chaalButton.gameObject.SetActive (false);
            blindButton.gameObject.SetActive (true);
            if (WebServiceData._webInstance.userJSON.userChips >= GamePlayController._instance.currentStakeAmount) {
                blindButton.GetComponent<Button>().enabled = true;
                blindButton.GetComponent<Image> ().color = new Color32 (255, 255, 255, 255);
            } else {
                blindButton.GetComponent<Button>().enabled = false;
                blindButton.GetComponent<Image> ().color = new Color32 (255, 255, 255, 150);
            }
        }

        packButton.gameObject.SetActive (true);

        CheckchaalButton.gameObject.SetActive (false);
        CheckblindButton.gameObject.SetActive (false);
        CheckpackButton.gameObject.SetActive (false);
    }

    public void OpenNotEnoughMoneyPanel () {
        // A missing key reads as 0, so the panel opens unless isLeaveLobby has been set to a
        // non-zero value.
        if (PlayerPrefs.GetInt ("isLeaveLobby") == 0)
            notEnoughMoneyPanel.SetActive (true);
    }

    public void CloseNotEnoughMoneyPanel () {
        notEnoughMoneyPanel.SetActive (false);
    }

    public void ShowLeaderBoardPanel () {
        leaderBoardPanel.SetActive (true);
        // The panel is shown before the scores are requested, so it is visible while the query
        // runs.
        FBScript._instance.QueryScores ();
    }

    public void CloseLeaderBoardPanel () {
        leaderBoardPanel.SetActive (false);
    }

    public void OpenChangeDetailsPanel () {
        changeDetailsPanel.SetActive (true);
        GamePlayController._instance.settingMenuPanel.SetActive (false);

        // Pending IDs start from the saved values, so closing with CloseChangeDetailsPanel
        // discards any selection without touching PlayerPrefs.
        tNameID = PlayerPrefs.GetInt ("SelectedProfileNameID");
        tProfileID = PlayerPrefs.GetInt ("SelectedProfilePicID");

        alteredProfileNameGameobject.GetComponent<Text> ().text = listOfNames[tNameID];
        placeHolderProfilePic.GetComponent<Image> ().sprite = listOfProfilePictures[tProfileID];

        GamePlayController._instance.settingMenuPanel.SetActive (false);
    }

    /// <summary>
    /// Only shows the amount; crediting waits for CloseInAppCompletePanel. For example, 500 shows
    /// "500 Chips" and exactly 10 shows "10 Boot".
    /// </summary>
    public void OpenInAppCompletePanel (int valuePurchased) {
        GamePlayController._instance.IAPPanel.SetActive (false);
        valueJustPurchased = valuePurchased;
        inappCompletePanel.SetActive (true);

        if (valuePurchased != 10) {
            inappCompletePanel.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = valuePurchased.ToString () + " Chips";
        } else {
            inappCompletePanel.transform.GetChild (0).GetChild (0).GetComponent<Text> ().text = valuePurchased.ToString () + " Boot";
        }
    }

    public void CloseInAppCompletePanel () {
        inappCompletePanel.SetActive (false);
        // The same value-of-10 test as when opening decides the branch. For example, 1000 saved
        // chips plus a 500 purchase stores and displays 1500.
        if (valueJustPurchased != 10) {
            PlayerPrefs.SetInt("MyMoney", (PlayerPrefs.GetInt("MyMoney") + valueJustPurchased));
            GamePlayController._instance.myMoney = PlayerPrefs.GetInt("MyMoney");
            GamePlayController._instance.myTotalMoneyTxt.text = PlayerPrefs.GetInt("MyMoney").ToString();
        } else {
            // The boot total goes up by the value itself. The same number is copied into myHammers
            // and into both the shoe and hammer labels.
            PlayerPrefs.SetInt("MyBoot", (PlayerPrefs.GetInt("MyBoot") + valueJustPurchased));
            GamePlayController._instance.myHammers = PlayerPrefs.GetInt("MyBoot");
            GamePlayController._instance.myTotalShoTxt.text = PlayerPrefs.GetInt("MyBoot").ToString();
            GamePlayController._instance.myTotalHammerTxt.text = PlayerPrefs.GetInt("MyBoot").ToString();
        }
    }

    public void CloseChangeDetailsPanel () {
        changeDetailsPanel.SetActive (false);
    }

    public void SelectProfilePic (GameObject picSelected) {
        // Preview only: the picture's sibling index picks the sprite, so button order must match
        // the order of ChangePicParent's children.
        placeHolderProfilePic.GetComponent<Image> ().sprite = listOfProfilePictures[picSelected.transform.GetSiblingIndex ()];
    }

    public void SelectProfilePicInt (GameObject picSelected) {
        // Records the pending picture index without changing the preview; the tap works through
        // whichever of the two methods it calls.
        tProfileID = picSelected.transform.GetSiblingIndex ();
    }

    public void OpenAvailableNamesForChange () {
        changableNamesPanel.SetActive (true);
        finalizeDisplayProfileChangesButton.gameObject.SetActive (false);
        openAvailableNamesButton.gameObject.SetActive (false);
    }

    public void SelectDisplayProfileName (GameObject nameSelected) {
        // Stores the pending name index and brings back the finalize and open-names buttons that
        // OpenAvailableNamesForChange hid.
        tNameID = nameSelected.transform.GetSiblingIndex ();
        changableNamesPanel.SetActive (false);
        finalizeDisplayProfileChangesButton.gameObject.SetActive (true);
        openAvailableNamesButton.gameObject.SetActive (true);
    }

    public void SelectDisplayProfileNameText (GameObject nameSelected) {
        changableNamesPanel.SetActive (false);
        // Previews the chosen name through its sibling index but does not change tNameID.
        alteredProfileNameGameobject.GetComponent<Text> ().text = listOfNames[nameSelected.transform.GetSiblingIndex ()];
    }

    public void FinalizeDisplayProfileChanges () {
        // Commits both pending indices, even an unchanged one, and persists them before refreshing
        // the displays.
        selectedProfileNameID = tNameID;
        selectedProfilePicID = tProfileID;

        PlayerPrefs.SetInt ("SelectedProfileNameID", selectedProfileNameID);
        PlayerPrefs.SetInt ("SelectedProfilePicID", selectedProfilePicID);

        UpdatePicAndNameLocally ();
        changeDetailsPanel.SetActive (false);
    }

    public void UpdatePicAndNameLocally () {
        // Writes the selected picture and name to the info bar, the settings panel and seat 0 of
        // GamePlayController. An index outside the lists throws here.
        FBInfoBarImage.GetComponent<Image> ().sprite = listOfProfilePictures[selectedProfilePicID];
        FBInfoBarName.GetComponent<Text> ().text = listOfNames[selectedProfileNameID];
        SettingsPanelPic.GetComponent<Image> ().sprite = listOfProfilePictures[selectedProfilePicID];
        SettingsPanelName.GetComponent<Text> ().text = listOfNames[selectedProfileNameID];

        GamePlayController._instance.playerProfilePics[0].GetComponent<Image> ().sprite = listOfProfilePictures[selectedProfilePicID];
        GamePlayController._instance.playNameGameObjects[0].GetComponent<Text> ().text = listOfNames[selectedProfileNameID];
    }

    public void BtnOpenSoonPanel () {
        StayComing.SetActive (true);
    }

    public void BtnCloseSoonPanel () {
        StayComing.SetActive (false);
    }

    public void OpenComingSoonPanel () {
        comingSoonPanel.SetActive (true);
    }

    public void CloseComingSoonPanel () {
        comingSoonPanel.SetActive (false);
    }

    public void OpenHelpPanel () {
        // Fills the table limits from RandomMatchmaker's current values each time the panel opens.
        tableMaxChaaltext.text = RandomMatchmaker._instance.maxChaal.ToString();
        tableMaxpottext.text = RandomMatchmaker._instance.maxPot.ToString();
        tableblindtext.text = RandomMatchmaker._instance.maxBlind.ToString();
        tableBootAmnttext.text = RandomMatchmaker._instance.bootAmount.ToString();
        HelpScreen.SetActive(true);
    }

    public void CloseHelpPanel () {
        HelpScreen.SetActive (false);
    }
    public void openVariationHelp () {
        // Variation games get their own help panel; all other games fall back to the standard help
        // with the table limits.
        if (GamePlayController._instance.isVariationGame)
            variationHelp.SetActive(true);
        else {
            OpenHelpPanel();
        }
    }
    public void closeVariationHelp () {
        variationHelp.SetActive (false);
    }

    public void AboutPanelOpen () {
        aboutPanel.SetActive (true);
    }

    public void AboutPanelClose () {
        aboutPanel.SetActive (false);
    }

    public void RateUsURL () {
        // Opens the store listing through the platform's URL handler.
        Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.cardtable");
    }
}
