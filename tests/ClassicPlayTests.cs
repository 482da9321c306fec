using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

// The classic table's play: a hand (C3), variations (C4), daily reward (C5), lucky
// wheel (C6), six-card table (C7), trick game (C10), and the rules these rest on. Where a call
// came from another device, the test makes it, as that device's message would.
public class TrickGameTests
{
    [Fact]
    public void TrickGameDealsFiveCardsEachAndTheComputerPicksFromTheRemainingDeck()
    {
        Host.Start("classic");
        var cs = CardScript._instance;
        Host.Tap("CardScript.RestartingGame");
        Assert.Equal(36, cs.cards.Count);
        Host.Tap("CardScript.ChooseWhereToSit(1)");
        for (int i = 0; i < 10; i++)
        {
            Host.Tap("CardScript.InstantiateACard(2)", 0.3f);
            // The dealer's message: which deck card the new card is.
            Host.Tap("CardScript.RemoveSelectedCardsFromDeckFromEveryone(" + i / 2 + "," + cs.cards[i].name + "," + (i % 2 + 1) + ",0,x,0)", 0);
        }
        Assert.Equal(10, cs.cardParent.transform.childCount);
        Assert.All(cs.myCards, c => Assert.True(c.GetComponent<CardProperties>().isMyCard));
        Assert.Equal(26, cs.cards.Count);
        var dealt = cs.player1Cards.Concat(cs.player2Cards).Select(c => c.name).ToList();
        Assert.Equal(10, dealt.Distinct().Count());

        // The player bids with the third card; the computer's pick from the deck is swapped in for it.
        string bid = cs.player1Cards[2].name;
        Host.Tap("CardScript.AddSelectedCardDuringBiddingInList(1," + bid.Replace('_', ',') + ")", 0);
        Host.Tap("CardScript.RandomCardFromRemainingCards", 0);
        string picked = Field<string>(cs, "selectedRandomCardNameFromBidding") + "_" + Field<string>(cs, "selectedRandomCardNumberFromBidding");
        Assert.Contains(picked, cs.cards.Select(c => c.name));
        Assert.DoesNotContain(picked, dealt);
        EngineHost.RunSeconds(5);
        Assert.Equal((picked, picked, true), (cs.player1Cards[2].name, cs.myCards[2].GetComponent<Image>().sprite.name, cs.isBiddingGameOver));
        Assert.Contains(bid, cs.cards.Select(c => c.name));

        // A restart rebuilds the 36-card deck and the next deal starts over. One card each to five
        // players deals all five; player 5's card takes this player's own place, position 1.
        Host.Tap("CardScript.RestartingGame");
        Assert.Equal(36, cs.cards.Count);
        Host.Tap("CardScript.AdjustNumberOfCardsToBeDistributed", 0);
        cs.cardFinalDestinationFor1[0].transform.localPosition = new Vector3(-486, 150, 0);
        for (int i = 0; i < 5; i++)
        {
            Assert.False(Field<bool>(cs, "checkIfAllCardsDistributed"));
            Host.Tap("CardScript.InstantiateACard(5)", 0.3f);
        }
        EngineHost.RunSeconds(2);
        Assert.True(cs.player5CardsGameObject[0].transform.localPosition == new Vector3(-486, 150, 0));
        Clean();
    }

    // Points: 3-6 → 0, 12 → 2, 11 → 3, 13 → 4, 14 → 10, 15 → 11; the best card of the led suit
    // takes the trick unless a trump is played, then the best trump.
    [Fact]
    public void TrickGoesToTheBestCardOfTheLedSuitOrTheBestTrumpWithTheTricksPoints()
    {
        Host.Start("classic");
        var sp = SinglePlayerGameplay._instance;
        sp.dominantSuit = "Hearts";
        Host.Tap("SinglePlayerGameplay.CheckWhoWonBidding(2)", 0);
        void Trick(string led, params (string suit, int number)[] cards)
        {
            sp.suitPlayedByLastRoundWinner = led;
            for (int i = 0; i < cards.Length; i++)
                (sp.selectedCardCategoryByPlayer[i], sp.selectedCardNumberByPlayer[i]) = cards[i];
            Host.Tap("SinglePlayerGameplay.CheckWhoWonRound(1)", 1);
        }
        // Player 2 leads a Clubs 3; the king (4) beats the queen (2): player 1 takes 6 points.
        Trick("Clubs", ("Clubs", 13), ("Clubs", 3), ("Clubs", 12));
        Assert.Equal((1, 6), (sp.checkWhichPlayersTurn, sp.scores[0]));
        Assert.Equal("6", sp.scoresText[0].text);
        // Player 1 leads a Spades 15; trumps 14 (10) and 3 (0): the higher trump, player 2, takes 21.
        Trick("Spades", ("Spades", 15), ("Hearts", 14), ("Hearts", 3));
        Assert.Equal((2, 21), (sp.checkWhichPlayersTurn, sp.scores[1]));
        Assert.True(GamePlayController._instance.dialoguePopUp.activeSelf);
        Assert.Equal("Round won by Player 2", GamePlayController._instance.dialoguePopUp.transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Clean();
    }
}

public class SixCardTableTests
{
    [Fact]
    public void SixCardTableLevelSetsBetPotAndDealsSixCardsToMarkAndSort()
    {
        ClassicGuest();
        var six = Table6PattiGamePlayManagerScript.instance;
        six.table6PattiPanel.SetActive(true);
        var level = six.table6PattiPanel.GetComponent<Table666Script>();
        Assert.Equal(("You have $100,000 Chips", "$400"), (level.yourChips.text, level.betPriceTxt.text));
        level.sliderBar.GetComponent<Slider>().value = 0.35f;
        Host.Tap("Table666Script.onSlideGO");
        Assert.Equal(("$8000", "WIN Amount : $40000"), (level.betPriceTxt.text, level.totalBetPrice.text));
        Host.Tap("Table666Script.OnTableCreated");
        Assert.Equal(8000, RandomMatchmaker._instance.maxPot);
        Assert.True(six.playGamePanel.activeSelf);
        Assert.False(six.table6PattiPanel.activeSelf);

        Host.Tap("Table6PattiGamePlayManagerScript.distributeCards");
        var dealt = six.player1CardsData.Select(i => int.Parse(i.sprite.name)).ToArray();
        Assert.Equal(6, dealt.Distinct().Count());
        var card = new GameObject("3");
        six.selectCardByUser(card);
        six.selectCardByUser(new GameObject("5"));
        six.selectCardByUser(card);
        Assert.Equal(new[] { false, false, false, false, true, false }, Field<bool[]>(six, "isCardSelected"));
        Host.Tap("Table6PattiGamePlayManagerScript.sortButtonClicked");
        Assert.Equal(dealt.OrderBy(n => n), six.player1CardsData.Select(i => int.Parse(i.sprite.name)));
        // Over many deals the deck's first and last cards come up too.
        var seen = new System.Collections.Generic.HashSet<string>();
        for (int k = 0; k < 50; k++)
        {
            Host.Tap("Table6PattiGamePlayManagerScript.distributeCards", 0);
            seen.UnionWith(six.player1CardsData.Select(i => i.sprite.name));
        }
        Assert.Contains("1", seen);
        Assert.Contains("52", seen);
        Clean();
    }
}

public class DailyRewardTests
{
    [Fact]
    public void DailyRewardCreditsOnceThenCountsDownTheDay()
    {
        ClassicGuest();
        var reward = DailyRewardTimer._instance;
        // A new player's first login opens the reward.
        Assert.True(reward.dailyRewardButton.interactable && UIManager._instance.DailyRewardPanel.activeSelf);
        Host.Tap("DailyRewardTimer.OnDailyRewardOkButton", 2);
        Assert.Equal(110000, WebServiceData._webInstance.userJSON.userChips);
        Assert.Equal("110000", GamePlayController._instance.myTotalMoneyTxt.text);
        Assert.Contains("\"userChips\":110000", StoredUser("standin-device-0001"));
        // Before the day is over the button stays off and the time left shows.
        Assert.False(reward.dailyRewardButton.interactable);
        Assert.Matches("^2[34]:[0-5][0-9]:[0-5][0-9]$", reward.dailyRewardTimerText.text);
        Host.Restart("classic");
        Assert.False(DailyRewardTimer._instance.dailyRewardButton.interactable);
        Host.Tap("GamePlayController.PlayAsGuest");
        Assert.False(UIManager._instance.DailyRewardPanel.activeSelf);
        Assert.False(UIManager._instance.notEnoughMoneyPanel.activeSelf);

        // A day later.
        PlayerPrefs.SetString("LastRewardTime", System.Convert.ToString(System.DateTime.Now.AddHours(-24)));
        Host.Restart("classic");
        Assert.True(DailyRewardTimer._instance.dailyRewardButton.interactable);
        Assert.Equal("Collect Bonus", DailyRewardTimer._instance.dailyRewardTimerText.text);
        Host.Tap("GamePlayController.PlayAsGuest");
        Assert.True(UIManager._instance.DailyRewardPanel.activeSelf);
        Clean();
    }
}

public class ClassicHandTests
{
    static GamePlayController Game => GamePlayController._instance;
    static UIManager UI => UIManager._instance;
    static long Chips => WebServiceData._webInstance.userJSON.userChips;

    // This device joins table type 1 and sits at table 1; players 2 and 3 sit at tables 2 and 3
    // (their devices' seat messages).
    static void JoinWithTwoOthers(int roomType = 1)
    {
        ClassicGuest();
        Host.Tap("GamePlayController.JoinARandomRoom(" + roomType + ")", 0);
        for (int id = 2; id <= 3; id++)
        {
            Host.Tap("GamePlayController.SyncPhotonIDTableID(" + id + "," + id + ",0,0," + id + ")", 0);
            Host.Tap("GamePlayController.AddMyIDToCurrentGame(" + id + ")", 0);
        }
    }

    static object Call(string method, params object[] args) =>
        typeof(GamePlayController).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Game, args);

    static string Dialogue => Game.dialoguePopUp.transform.GetChild(0).GetChild(0).GetComponent<Text>().text;

    // A player packs (that device's message).
    static void Pack(int table) => Host.Tap("GamePlayController.TellEveryOneThatIHavePacked(" + table + ")", 2);

    // The turn message: the turn passes to the next player in the hand.
    static void NextTurn() => Host.Tap("GamePlayController.CheckWhichPlayerTurnFunction(1,False,1)", 2);

    static string[] Faces(int table) => Game.cardParent.GetComponentsInChildren<CardProperties>(true)
        .Where(c => c.whichPlayerHaveThisCard == table).Select(c => c.GetComponent<Image>().sprite?.name).ToArray();

    [Fact]
    public void AHandTakesTheBootDealsThreeCardsEachPlaysTurnsAndShowsTheWinner()
    {
        JoinWithTwoOthers();
        EngineHost.RunSeconds(7);
        Assert.Equal((99000, "3,000"), (Chips, UI.currentPotText.text));
        Assert.True(Game.dealerIcons[0].activeSelf && Game.seeMyCardsButton.gameObject.activeSelf);
        Assert.Equal(new[] { 3, 3, 3, 0 }, new[] { 1, 2, 3, 4 }.Select(table => Faces(table).Length));
        // A start again while the hand is on (a join's) changes nothing: the turns go on below.
        Host.Tap("GamePlayController.StartingGame", 0);
        // The deal as the master shares it: table 1 three fives, table 2 a nine high, table 3 J-Q-K.
        Call("ShareGeneratedCardsData", new[] { new[] { 4, 17, 30, 1, 19, 34, 10, 24, 38, 0, 0, 0, 0, 0, 0 } });

        NextTurn();
        Assert.Equal(3, Game.whichPlayersTurn);
        Assert.True(Game.turnAnimationGameObjects[2].activeSelf);
        NextTurn();
        Assert.Equal(1, Game.whichPlayersTurn);
        Assert.True(UI.blindButton.activeSelf);
        Host.Tap("GamePlayController.BlindOrChaalButtonClick(True)", 0);
        Assert.Equal((98000, 4000L, "98,000"), (Chips, Field<long>(Game, "thisGamePotAmount"), Game.moneyGameobjects[0].GetComponent<Text>().text));

        NextTurn();
        NextTurn();
        NextTurn();
        Host.Tap("GamePlayController.SeeMyCards", 0);
        Assert.Equal("2000", UI.betAmountText.text);
        Assert.Equal(new[] { "Clubs 5", "Diamonds 5", "Hearts 5" }, Faces(1));
        Assert.DoesNotContain("Clubs 2", Faces(2));
        Host.Tap("GamePlayController.OnIncreaseBetButton", 0);
        Assert.Equal("4000", UI.betAmountText.text);
        Host.Tap("GamePlayController.OnDecreaseBetButton", 0);
        Assert.Equal("2000", UI.betAmountText.text);
        // The chaal amount doubles twice at most.
        for (int i = 0; i < 4; i++) Host.Tap("UIManager.IncreaseChaalAmount", 0);
        Assert.Equal(40, Game.currentChaalAmount);
        // A side show pays the chaal, then this hand's pot before it: boots and blind, 4000.
        Host.Tap("GamePlayController.OnSideShowButton", 0);
        Assert.Equal(92000, Chips);
        Assert.True(Game.SideShowTimerSendPanel.activeSelf);
        // Player 2 accepts (that device's message): this device sees player 2's nine high.
        Call("SideShowShareCards", 1, 2);
        Assert.Equal(new[] { "Clubs 2", "Diamonds 7", "Hearts 9" }, Faces(2));
        NextTurn();
        EngineHost.RunSeconds(15);
        Assert.False(Game.SideShowTimerSendPanel.activeSelf);
        NextTurn();
        NextTurn();
        // A frame between the taps: their chip updates reach the web service in order.
        Host.Tap("GamePlayController.OnHammerButton", EngineHost.FrameSeconds);
        Assert.Equal((90000, 4, "4"), (Chips, WebServiceData._webInstance.userJSON.totalHammer, Game.hammerbuttontext.text));
        Host.Tap("UIManager.BootThrowStarting", 0);
        Assert.Equal(4, WebServiceData._webInstance.userJSON.totalSho);
        Assert.Equal("Choose whom to \nthrow this boot.", Dialogue);
        EngineHost.RunSeconds(1);
        Assert.Contains("\"userChips\":90000,\"sho_points\":4,\"hammer_points\":4", StoredUser("standin-device-0001"));
        WebServiceData._webInstance.userJSON.totalSho = 0;
        Host.Tap("UIManager.BootThrowStarting", 0);
        Assert.StartsWith("Not enough boots.", Dialogue);

        // Player 3 packs (that device's message); this device shows: three fives win the pot of
        // 3000 boots and 7000 of its stakes (88000 after the show's 2000).
        Pack(3);
        Assert.True(Game.DarkOverlayForPack[2].activeSelf);
        // Two players left: player 2 sees the cards (that device's message), and the show button shows.
        Assert.False(UI.showButton.activeSelf);
        Host.Tap("GamePlayController.TellEveryOneThatIHaveSeenMyCards(2)", 0);
        Assert.True(UI.showButton.activeSelf);
        Host.Tap("GamePlayController.OnShowButton", 3);
        Assert.True(Game.winnerGameObjects[0].activeSelf);
        Assert.False(Game.winnerGameObjects[1].activeSelf);
        EngineHost.RunSeconds(8);
        Assert.Contains("\"userChips\":98000,", StoredUser("standin-device-0001"));
        Assert.Equal(0, Game.cardParent.transform.childCount);

        // The next hand (the master's message): the dealer moves on. Each turn's timer starts
        // empty: this device waits 20 s on its first turn, its second turn lasts 30 s, then the
        // timer packs it.
        Host.Tap("GamePlayController.SetIsGameStartedAndStartGame", 7);
        Assert.Equal(("98,000", "3,000", 97000), (Game.moneyGameobjects[0].GetComponent<Text>().text, UI.currentPotText.text, Chips));
        Assert.True(Game.dealerIcons[1].activeSelf);
        Assert.Equal(9, Game.cardParent.transform.childCount);
        while (Game.whichPlayersTurn != 1) NextTurn();
        EngineHost.RunSeconds(20);
        Host.Tap("GamePlayController.BlindOrChaalButtonClick(True)", 0);
        do NextTurn(); while (Game.whichPlayersTurn != 1);
        EngineHost.RunSeconds(28);
        Assert.DoesNotContain(1, Game.playersWhoHavePacked);
        EngineHost.RunSeconds(4);
        Assert.Equal("Pack", Game.playerGamePropPackOrSeen[0].transform.GetChild(0).GetComponent<Text>().text);
        Assert.Contains(1, Game.playersWhoHavePacked);

        // Table 3 packs too: table 2, the last seat in, wins and this device's chips stay. The
        // table is cleared, so the next hand takes the boot and deals; when tables 2 and 3 pack,
        // this device wins the pot of 3000 boots.
        Pack(3);
        EngineHost.RunSeconds(2);
        Assert.True(Game.winnerGameObjects[1].activeSelf);
        Assert.False(Game.winnerGameObjects[0].activeSelf || Game.winnerGameObjects[2].activeSelf);
        EngineHost.RunSeconds(6);
        Assert.Equal((0, 96000), (Game.cardParent.transform.childCount, Chips));
        Host.Tap("GamePlayController.SetIsGameStartedAndStartGame", 7);
        Assert.Equal((9, 95000), (Game.cardParent.transform.childCount, Chips));
        Pack(2);
        Pack(3);
        EngineHost.RunSeconds(2);
        Assert.True(Game.winnerGameObjects[0].activeSelf);
        Assert.Contains("\"userChips\":98000,", StoredUser("standin-device-0001"));
        EngineHost.RunSeconds(6);
        Assert.Equal(0, Game.cardParent.transform.childCount);

        // Player 4 sits at table 4 and waits for the next hand: the dealer is still one of the three playing.
        Host.Tap("GamePlayController.SyncPhotonIDTableID(4,4,0,0,4)", 0);
        Host.Tap("GamePlayController.SetIsGameStartedAndStartGame", 7);
        Assert.True(Game.dealerIcons[0].activeSelf);
        Clean();
    }

    // Player 5 sits at table 2 (a seat a player left), player 2 at table 3: the first turn goes
    // by the table of the player at the dealer index's entry (player 2's table 3), to table 1 after it.
    [Fact]
    public void TheFirstTurnFollowsThePlayersTableNotItsId()
    {
        ClassicGuest();
        Host.Tap("GamePlayController.JoinARandomRoom(1)", 0);
        foreach (var (id, table) in new[] { (5, 2), (2, 3) })
        {
            Host.Tap("GamePlayController.SyncPhotonIDTableID(" + id + "," + table + ",0,0," + id + ")", 0);
            Host.Tap("GamePlayController.AddMyIDToCurrentGame(" + id + ")", 0);
        }
        EngineHost.RunSeconds(7);
        NextTurn();
        Assert.Equal(1, Game.whichPlayersTurn);
        Assert.True(UI.blindButton.activeSelf);
        Clean();
    }

    // Table type 13: this device deals first and picks the variation; Muflis judges the show.
    [Fact]
    public void TheDealerPicksAVariationWhichDealsAndJudgesTheHand()
    {
        JoinWithTwoOthers(13);
        EngineHost.RunSeconds(3);
        Assert.True(Game.variationSelectionPopup.activeSelf);
        var picker = Game.variationSelectionPopup.GetComponent<VariationScript>();
        Assert.Equal("00:09", picker.timerText.text);
        picker.OnBtnClick(1);
        EngineHost.RunSeconds(2);
        Assert.False(Game.variationSelectionPopup.activeSelf);
        Assert.Equal("MUFLIS", Game.variation_lbl.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(9, Game.cardParent.transform.childCount);
        // A trio of fives against a king high: under Muflis the king high wins.
        Call("ShareGeneratedCardsData", new[] { new[] { 4, 17, 30, 12, 21, 29, 10, 24, 38, 0, 0, 0, 0, 0, 0 } });
        Pack(3);
        Host.Tap("GamePlayController.OnShowButton", 3);
        Assert.True(Game.winnerGameObjects[1].activeSelf);

        // Face-off deals only aces and tens to kings.
        Host.Tap("GamePlayController.variationEffectinAll(4)", 0);
        Assert.All(Game.playerCards, c => Assert.Contains(c.GetComponent<CardInfo>().value, new[] { 1, 10, 11, 12, 13 }));

        // The next hand's dealer, table 2, picks in-out (its message). Turns give in and out
        // buttons: this device's nine high and table 3's J-Q-K go in, table 2's three fives go out
        // (their devices' messages); the turn coming back to a seat that is in shows the winner.
        EngineHost.RunSeconds(8);
        Host.Tap("GamePlayController.SetIsGameStartedAndStartGame", 2);
        Host.Tap("GamePlayController.variationEffectinAll(8)", 2);
        Call("ShareGeneratedCardsData", new[] { new[] { 1, 19, 34, 4, 17, 30, 10, 24, 38, 0, 0, 0, 0, 0, 0 } });
        NextTurn();
        Assert.True(UI.inButton.activeSelf && UI.outButton.activeSelf);
        Host.Tap("GamePlayController.INButtonClick(True)", 0);
        Assert.False(UI.inButton.activeSelf || UI.outButton.activeSelf);
        NextTurn();
        Pack(2);
        NextTurn();
        Host.Tap("GamePlayController.TellEveryOneThatIAmIn(3)", 0);
        NextTurn();
        Assert.True(Game.winnerGameObjects[2].activeSelf);
        Assert.False(Game.winnerGameObjects[0].activeSelf || Game.winnerGameObjects[1].activeSelf);
        EngineHost.RunSeconds(9);
        Assert.Equal(0, Game.cardParent.transform.childCount);
        Clean();
    }
}

public class ClassicRulesTests
{
    static GamePlayController Game => GamePlayController._instance;

    // A blind is capped at the max chaal, a seen chaal at twice it; the BOOT variation pays ten times.
    [Fact]
    public void BlindAndChaalAreCappedAtTheTablesMaxChaalAndBootPaysTenTimes()
    {
        ClassicGuest();
        Host.Tap("GamePlayController.JoinARandomRoom(1)");
        var user = WebServiceData._webInstance.userJSON;
        foreach (var (seen, boot, stake, paid) in new[] { (false, false, 300000L, 256000L), (true, false, 600000L, 512000L),
            (true, false, 300000L, 300000L), (false, true, 1000L, 10000L) })
        {
            user.userChips = 10000000;
            (Game.hasSeenCards, Game.isVariationGame, Game.currentVariation, Game.myStakeAmount) = (seen, boot, boot ? "BOOT" : "", stake);
            Host.Tap("GamePlayController.BlindOrChaalButtonClick(False)", 0);
            Assert.Equal(10000000 - paid, user.userChips);
        }
        Clean();
    }
}

public class LuckyWheelTests
{
    [Fact]
    public void TheWheelSpinsSlowsToAStopThenTakesOneSectorAndCloses()
    {
        ClassicGuest();
        var wheel = LucklyWheelScript.instance;
        Host.Tap("LucklyWheelScript.lucklyWheelButtonClicked", 1);
        Assert.True(wheel.popupActive[0].activeSelf && wheel.spinButton.interactable);
        Host.Tap("LucklyWheelScript.startLucklyWheel", 1);
        Assert.False(wheel.spinButton.interactable);
        var turned = wheel.rotateWheel.transform.eulerAngles;
        EngineHost.RunSeconds(15);
        var stopped = wheel.rotateWheel.transform.eulerAngles;
        Assert.NotEqual(turned, stopped);
        EngineHost.RunSeconds(2);
        Assert.Equal(stopped, wheel.rotateWheel.transform.eulerAngles);
        Assert.True(wheel.isTriggerDetact);
        // The engine's physics: the pointer meets the sector it stopped on; only the first counts.
        var sector = new GameObject("hammer-chips-shoes").AddComponent<Collider2D>();
        typeof(WhatsYourLuckScript).GetMethod("OnTriggerEnter2D", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(wheel.popupActive[0].GetComponent<WhatsYourLuckScript>(), new object[] { sector });
        Assert.False(wheel.isTriggerDetact);
        Host.Tap("LucklyWheelScript.lucklyWheelClose");
        Assert.False(wheel.popupActive[0].activeSelf);

        // Closed during a spin, then opened and spun again: the new spin runs its full 16 seconds.
        Host.Tap("LucklyWheelScript.lucklyWheelButtonClicked", 1);
        Host.Tap("LucklyWheelScript.startLucklyWheel", 3);
        Host.Tap("LucklyWheelScript.lucklyWheelClose", 0);
        Host.Tap("LucklyWheelScript.lucklyWheelButtonClicked", 0);
        Host.Tap("LucklyWheelScript.startLucklyWheel", 14);
        Assert.False(wheel.isTriggerDetact);
        EngineHost.RunSeconds(3);
        Assert.True(wheel.isTriggerDetact);
        Clean();
    }
}
