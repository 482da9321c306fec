// The classic table scene's part: its root objects and the scene data the jobs read.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class ClassicScene
{
    public static void Build()
    {
        var deck = (_testGenerateCards)Scenes.Roots("GamePlayController", "UIManager", "WebServiceData", "RandomMatchmaker",
            "Connectmanager", "FacebookBind", "FBScript", "DailyRewardTimer", "XMLParser", "TableChangeIDs",
            "IAPDataAndSoundManager", "CardScript", "SinglePlayerGameplay",
            "Table6PattiGamePlayManagerScript", "LucklyWheelScript", "_testGenerateCards");
        deck.gameObject.AddComponent<_compareCards>();
        // 52 cards in suit blocks, each ace (1) to king (13).
        for (int i = 0; i < 52; i++)
        {
            string name = (_CardData.Suits)(i / 13) + " " + (i % 13 + 1);
            deck.cardDataList.Add(new _CardData { cardSuit = (_CardData.Suits)(i / 13), value = i % 13 + 1, name = name, cardImage = new Sprite { name = name } });
        }
        var game = (GamePlayController)Scenes.Find("GamePlayController");
        var ui = (UIManager)Scenes.Find("UIManager");

        // Five seats (each with its PlayerData), their card parents and three cards a seat.
        game.PlayerGameObjects = Objects("Player", 5);
        Set(Scenes.Find("TableChangeIDs"), "players", game.PlayerGameObjects.Select(o => o.AddComponent<PlayerData>()).ToList());
        game.playerCardsParent = Objects("Cards", 5);
        game.playerCards = Objects("Card", 15);
        for (int k = 0; k < 5; k++) Set(game, "p" + (k + 1) + "Cards", game.playerCards.Skip(3 * k).Take(3).ToArray());
        game.moneyGameobjects = Objects("Money", 5);
        game.playNameGameObjects = Objects("Name", 5);
        game.profilePicGameObjects = Objects("Pic", 5);
        game.playerProfilePics = game.profilePicGameObjects.Select(o => o.GetComponent<Image>()).ToArray();
        game.isSeatOccupied = new bool[5];
        game.downMenu = Objects("DownMenu", 2);
        ui.downMenu = Objects("DownMenu", 2).Select(o => o.transform).ToArray();
        // The table (its look picked on enable) sits in the game canvas, hidden until a room is joined.
        ui.tableSpriteSelector.transform.SetParent(game.mainCanvas.transform, false);
        game.mainCanvas.SetActive(false);
        // The panels and buttons the scene keeps hidden until the code opens them.
        foreach (var panel in new[] { ui.DailyRewardPanel, ui.notEnoughMoneyPanel, game.variationSelectionPopup, ui.inButton, ui.outButton,
            ui.changeDetailsPanel, ui.changableNamesPanel, ui.HelpScreen, ui.variationHelp, ui.inappCompletePanel }) panel.SetActive(false);
        // The chips and the table code each sit in their own bar; the code's bar shows at a private table.
        game.PlayerChipsInfo.transform.SetParent(EngineHost.SceneObject("ChipsBar").transform, false);
        game.PlayerTableCode.transform.SetParent(EngineHost.SceneObject("TableCodeBar").transform, false);
        game.PlayerTableCode.transform.parent.gameObject.SetActive(false);
        Scenes.Find("XMLParser").GetComponent<AudioSource>().clip = new AudioClip { name = "Music" };
        PlayScene(game);

        // The names and pictures a player picks from (the first is the guest's, or the Facebook name).
        string[] names = { "Guest", "Player", "King", "Queen", "Ace", "Joker" };
        for (int i = 0; i < names.Length; i++)
        {
            ui.ChangeNameParent.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = names[i];
            ui.ChangePicParent.transform.GetChild(i).GetChild(0).GetComponent<Image>();
        }
    }

    // The play: the game settings asset, the seats' marks and labels, the trick game's
    // six places and card slots, the lucky wheel's popup, the six-card panel and deck ("1".."52").
    static void PlayScene(GamePlayController game)
    {
        // The game settings asset: the default table and the daily reward (10,000 chips a day).
        game.gameSettings.startingBootAmountDefault = 1000;
        game.gameSettings.maxBlindDefault = 4;
        game.gameSettings.dailyRewardBonusAmount = 10000;
        game.gameSettings.rewardTimeHours = 24;
        // The reward button's label reads the scene's text until a counted wait writes it.
        ((DailyRewardTimer)Scenes.Find("DailyRewardTimer")).dailyRewardTimerText.text = "Collect Bonus";
        // A seat's marks: five of each, hidden until the hand shows them; the winner's mark sits on its seat.
        foreach (var f in new[] { "DarkOverlayForPack", "dealerIcons", "timerCircle", "turnAnimationGameObjects", "playerGamePropPackOrSeen",
            "othervariation_lbl", "LastChaalObjcts", "winnerGameObjects", "WinningParticle", "hammerObjects", "playerWinCards" })
        {
            Set(game, f, Objects(f, 5));
            foreach (var mark in (GameObject[])game.GetType().GetField(f).GetValue(game)) mark.SetActive(false);
        }
        for (int k = 0; k < 5; k++) game.winnerGameObjects[k].transform.SetParent(game.PlayerGameObjects[k].transform, false);
        foreach (var timer in game.timerCircle) timer.AddComponent<Image>().fillAmount = 0;
        game.SideShowTimerSendPanel.GetComponent<Slider>().value = 1;
        game.sideShowTimerSliderReceive.value = 1;
        ((UIManager)Scenes.Find("UIManager")).allPlayerChairs = Objects("Chair", 5);
        var cards = (CardScript)Scenes.Find("CardScript");
        var trick = (SinglePlayerGameplay)Scenes.Find("SinglePlayerGameplay");
        cards.playerPos.AddRange(new[] { 1, 2, 3, 4, 5, 6 });
        // Each seat's labels: its table number and the ID of the player sitting there (player k at
        // table k, as this device takes table 1 with ID 1).
        for (int k = 1; k <= 5; k++)
        {
            game.PlayerGameObjects[k - 1].transform.FindChild("playernumber").GetComponent<Text>().text = k.ToString();
            game.PlayerGameObjects[k - 1].transform.FindChild("playerID").GetComponent<Text>().text = k.ToString();
            cards.players.Add(k);
        }
        game.userNamesString = new[] { "Guest", "Player 2", "Player 3", "Player 4", "Player 5", "Player 6" };
        trick.scoresText = Objects("Score", 6).Select(o => o.AddComponent<Text>()).ToArray();
        trick.finalPositionOfCard = Objects("Pile", 6);
        for (int k = 1; k <= 6; k++) Set(cards, "cardFinalDestinationFor" + k, Objects("Place" + k + "_", 5));
        // The lucky wheel's popup, with the pointer that meets the sectors.
        var wheel = (LucklyWheelScript)Scenes.Find("LucklyWheelScript");
        wheel.popupActive = Objects("WheelPopup", 1);
        wheel.popupActive[0].SetActive(false);
        wheel.popupActive[0].AddComponent<WhatsYourLuckScript>();
        // The six-card level panel (Table666Script) is shown from the menu.
        var six = (Table6PattiGamePlayManagerScript)Scenes.Find("Table6PattiGamePlayManagerScript");
        six.table6PattiPanel.SetActive(false);
        six.playGamePanel.SetActive(false);
        six.levelSelectPanel.SetActive(false);
        six.table6PattiPanel.AddComponent<Table666Script>();
        six.allCards = Enumerable.Range(1, 52).Select(n => new Sprite { name = n.ToString() }).ToArray();
        six.player1CardsData = Objects("SixCard", 6).Select(o => o.AddComponent<Image>()).ToArray();
    }

    static void Set(object owner, string field, object value)
    {
        owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(owner, value);
    }

    static GameObject[] Objects(string name, int count)
    {
        return Enumerable.Range(1, count).Select(i => EngineHost.SceneObject(name + i)).ToArray();
    }
}
