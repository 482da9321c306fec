/*
 * Runs the trick-taking rounds of a single-player card table for up to six players, working
 * through the CardScript and GamePlayController singletons. Each played card is recorded by
 * AddSelectedCardInSingleGameplayList, which fills parallel six-slot arrays indexed by player ID
 * minus one and empties that card's slot in CardScript's hand arrays. CheckWhoWonRound then scores
 * and resolves the trick from those arrays, credits the winner, stacks the played cards face down
 * at the winner's seat and clears the arrays for the next trick. InstantiateCards deals one
 * replacement card per call into each player's emptied slot, cycling through the players.
 * CheckForGameOver ends play once player one's hand has run low.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using PlayerIOClient;
using UnityEngine.UI;
public class SinglePlayerGameplay : MonoBehaviour
{

    public string dominantSuit;
    /// <summary>
    /// whoWonLastRound holds the 1-based ID of the player who leads the current trick;
    /// CheckWhoWonRound briefly stores a 0-based index in it before incrementing it back.
    /// </summary>
    int whoWonLastRound, checkForRoundOver, winnerOfGame;
    public bool isRoundOver;
    /// <summary>
    /// Scores are indexed by player ID minus one.
    /// </summary>
    public int[] scores = new int[6];
    /// <summary>
    /// CheckWhoWonRound picks a label by the winner's seat minus one, while ApplyScoreAsText picks
    /// it by player ID minus one.
    /// </summary>
    public Text[] scoresText = new Text[6];
    /// <summary>
    /// Parallel arrays with one slot per player at player ID minus one. After each trick
    /// CheckWhoWonRound resets every category to the string "null" and every number to 0, and a
    /// number of 0 scores nothing.
    /// </summary>
    public string[] selectedCardCategoryByPlayer = new string[6];
    public int[] selectedCardNumberByPlayer = new int[6];
    /// <summary>
    /// Holds the 1-based hand slot each player last played from; InstantiateCards reads it to put
    /// the replacement card back into the same slot.
    /// </summary>
    public int[] lastSelectedCardPositionByPlayers = new int[6];
    public Vector3[] lastSelectedCardVectorPositionByPlayers = new Vector3[6];
    public GameObject[] selectedCardGameobjects = new GameObject[6];
    public string suitPlayedByLastRoundWinner;
    /// <summary>
    /// 1-based ID of the player whose turn it is; CheckWhoWonRound sets it to the trick winner.
    /// </summary>
    public int checkWhichPlayersTurn = 1;
    GameObject ANewCard;
    /// <summary>
    /// Set in Awake so other scripts can reach this component; if several instances exist, the last
    /// one to wake is kept.
    /// </summary>
    public static SinglePlayerGameplay _instance;
    public Sprite backSprite;
    public GameObject[] finalPositionOfCard = new GameObject[6];
    GameObject targetCardToMoveToCenter;
    bool checkForStartAnim;
    float xPosCardOnTable, yPosCardOnTable;
    int roundNumber = 1;
    /// <summary>
    /// Point value of each player's card in the current trick, filled by CheckWhoWonRound.
    /// </summary>
    public int[] checkCardValueCurrentPlayer =new int[6];
    Sprite tempSprite;
    public int checkCardValueStartingPlayer, howManyPlayersDidntSelectedRightCategory;
    int winningRoundScore;
    string winnerOfRound;
    string winningSuit;
    int winnerFromArray;
    bool checkForOnceCall;
    int checkIfAllCardsHaveBeenPlayed;
    /// <summary>
    /// Counts completed dealing passes. It starts at 1, so reaching 2 means every player has
    /// received one card in this pass.
    /// </summary>
    int roundNumberForCardInstantiation = 1;
    GameObject aCard;
    bool checkIfAllCardsDistributed;
    bool checkIfCardInstantiatedOrNot;
    float desiredXPos, desiredYPos;
    int counterCheckIfAllClientsAnimationComplete;


    private void Awake()
    {
        _instance = this;
    }
    void CheckDominantSuit(string dominantSuitFromSomewhere)
    {
        dominantSuit = dominantSuitFromSomewhere;
    }
    void CheckWhoWonBidding(int playerID)
    {
        whoWonLastRound = playerID;
    }
    public void AddSelectedCardInSingleGameplayList(int playerID, string cardCategory, int cardNumber, int cardNumberPositionSinglePlayer)
    {
        // The leader's card fixes the suit the other cards are compared against; this must happen
        // before CheckWhoWonRound reads suitPlayedByLastRoundWinner.
        if (playerID == whoWonLastRound)
        {
            suitPlayedByLastRoundWinner = cardCategory;
        }
        // Player IDs run from 1 to 6; any other ID throws on these indexes.
        selectedCardCategoryByPlayer[playerID - 1] = cardCategory;
        selectedCardNumberByPlayer[playerID - 1] = cardNumber;
        // The table position comes from the player's own card-object array, indexed by the 1-based
        // hand slot; IDs outside 1 to 6 skip all six branches.
        if (playerID == 1)
        {
            lastSelectedCardVectorPositionByPlayers[playerID - 1] = CardScript._instance.player1CardsGameObject[cardNumberPositionSinglePlayer - 1].transform.localPosition;
        }
        if (playerID == 2)
        {
            lastSelectedCardVectorPositionByPlayers[playerID - 1] = CardScript._instance.player2CardsGameObject[cardNumberPositionSinglePlayer - 1].transform.localPosition;

        }
        if (playerID == 3)
        {
            lastSelectedCardVectorPositionByPlayers[playerID - 1] = CardScript._instance.player3CardsGameObject[cardNumberPositionSinglePlayer - 1].transform.localPosition;
        }
        if (playerID == 4)
        {
            lastSelectedCardVectorPositionByPlayers[playerID - 1] = CardScript._instance.player4CardsGameObject[cardNumberPositionSinglePlayer - 1].transform.localPosition;
        }
        if (playerID == 5)
        {
            lastSelectedCardVectorPositionByPlayers[playerID - 1] = CardScript._instance.player5CardsGameObject[cardNumberPositionSinglePlayer - 1].transform.localPosition;
        }
        if (playerID == 6)
        {
            lastSelectedCardVectorPositionByPlayers[playerID - 1] = CardScript._instance.player6CardsGameObject[cardNumberPositionSinglePlayer - 1].transform.localPosition;
        }
        // Every card under the shared parent has its Button component disabled while staying
        // interactable, so no card reacts to clicks after a play. The played card is identified by
        // matching both hand slot and owner.
        for (int childcountCard = 0; childcountCard < CardScript._instance.cardParent.transform.childCount; childcountCard++)
        {
            CardScript._instance.cardParent.transform.GetChild(childcountCard).GetComponent<Button>().enabled = false;
            CardScript._instance.cardParent.transform.GetChild(childcountCard).GetComponent<Button>().interactable = true;
            if (CardScript._instance.cardParent.transform.GetChild(childcountCard).GetComponent<CardProperties>().cardNumberPosition == cardNumberPositionSinglePlayer && CardScript._instance.cardParent.transform.GetChild(childcountCard).GetComponent<CardProperties>().whichPlayerHaveThisCard == playerID)
            {
                selectedCardGameobjects[playerID - 1] = CardScript._instance.cardParent.transform.GetChild(childcountCard).gameObject;
                lastSelectedCardPositionByPlayers[playerID - 1] = selectedCardGameobjects[playerID - 1].GetComponent<CardProperties>().cardNumberPosition;
                // The card's Image gets its face sprite, and that sprite is then removed from the
                // hand array. The resulting null is what CheckForGameOver counts.
                if (playerID == 1)
                {
                    selectedCardGameobjects[playerID - 1].GetComponent<Image>().sprite = CardScript._instance.player1Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1];
                    CardScript._instance.player1Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1] = null;
                }
                if (playerID == 2)
                {
                    selectedCardGameobjects[playerID - 1].GetComponent<Image>().sprite = CardScript._instance.player2Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1];
                    CardScript._instance.player2Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1] = null;
                }
                if (playerID == 3)
                {
                    selectedCardGameobjects[playerID - 1].GetComponent<Image>().sprite = CardScript._instance.player3Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1];
                    CardScript._instance.player3Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1] = null;
                }
                if (playerID == 4)
                {
                    selectedCardGameobjects[playerID - 1].GetComponent<Image>().sprite = CardScript._instance.player4Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1];
                    CardScript._instance.player4Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1] = null;
                }
                if (playerID == 5)
                {
                    selectedCardGameobjects[playerID - 1].GetComponent<Image>().sprite = CardScript._instance.player5Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1];
                    CardScript._instance.player5Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1] = null;
                }
                if (playerID == 6)
                {
                    selectedCardGameobjects[playerID - 1].GetComponent<Image>().sprite = CardScript._instance.player6Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1];
                    CardScript._instance.player6Cards[lastSelectedCardPositionByPlayers[playerID - 1] - 1] = null;
                }
            }

        }
    }
    void IncreaseCounterForTurnCheckSinglePlayer(int playerID)
    {

    }
    void FixTheStatusOfRoundOver()
    {
        isRoundOver = true;
    }
    void FixTheStatusOfRoundStartAgain()
    {
        isRoundOver = false;
    }
    void ResetCounterForRoundOver()
    {

        checkForOnceCall = false;
        checkForRoundOver = 0;
    }
    void ResetCounterForTurnCheckSinglePlayer()
    {
        checkWhichPlayersTurn = 1;
    }
    void CheckWhichPlayerTurnFunctionSinglePlayer()
    {

    }
    void TurnOnOffCardsButtonSinglePlayer()
    {
    }
    /// <summary>
    /// Finds the played card by hand slot and owner; if several children match, the last one wins.
    /// It then picks table coordinates by seat number: seats 1 to 6 have fixed values, and any
    /// other seat keeps the previous coordinates.
    /// </summary>
    void MoveSelectedCardAtCenterOfTable(int whichPlayersCard, int cardNumberCheck, int seatNumber)
    {
        for (int childcountCard = 0; childcountCard < CardScript._instance.cardParent.transform.childCount; childcountCard++)
        {
            if (CardScript._instance.cardParent.transform.GetChild(childcountCard).GetComponent<CardProperties>().cardNumberPosition == cardNumberCheck && CardScript._instance.cardParent.transform.GetChild(childcountCard).GetComponent<CardProperties>().whichPlayerHaveThisCard == whichPlayersCard)
            {
                targetCardToMoveToCenter = CardScript._instance.cardParent.transform.GetChild(childcountCard).gameObject;
            }
        }

        if (seatNumber == 1)
        {
            xPosCardOnTable = -218;
            yPosCardOnTable = 55;
        }
        else if (seatNumber == 2)
        {
            xPosCardOnTable = -4;
            yPosCardOnTable = 55;
        }
        else if (seatNumber == 3)
        {
            xPosCardOnTable = 231;
            yPosCardOnTable = 55;
        }
        else if (seatNumber == 4)
        {
            xPosCardOnTable = 248;
            yPosCardOnTable = -100;
        }
        else if (seatNumber == 5)
        {
            xPosCardOnTable = 0;
            yPosCardOnTable = 0;
        }
        else if (seatNumber == 6)
        {
            xPosCardOnTable = -300;
            yPosCardOnTable = -100;
        }
    }
    /// <summary>
    /// Resolves the trick. Every card of the winning suit is compared against the best card so far;
    /// the first trump card played on a non-trump lead takes over. Cards 3 to 6 score 0, 12 scores
    /// 2, 11 scores 3, 13 scores 4, 14 scores 10 and 15 scores 11. For example, a 15, a 13 and a 4
    /// give a trick worth 11 + 4 + 0 = 15.
    /// </summary>
    void CheckWhoWonRound(int playerID)
    {

        // The leader's card value is stored in checkCardValueStartingPlayer, using the same
        // number-to-points table as the loop below.
        if (selectedCardNumberByPlayer[whoWonLastRound - 1] == 3 || selectedCardNumberByPlayer[whoWonLastRound - 1] == 4 || selectedCardNumberByPlayer[whoWonLastRound - 1] == 5 || selectedCardNumberByPlayer[whoWonLastRound - 1] == 6)
        {
            checkCardValueStartingPlayer = 0;
        }
        if (selectedCardNumberByPlayer[whoWonLastRound - 1] == 12)
        {
            checkCardValueStartingPlayer = 2;
        }
        if (selectedCardNumberByPlayer[whoWonLastRound - 1] == 11)
        {
            checkCardValueStartingPlayer = 3;
        }
        if (selectedCardNumberByPlayer[whoWonLastRound - 1] == 13)
        {
            checkCardValueStartingPlayer = 4;
        }
        if (selectedCardNumberByPlayer[whoWonLastRound - 1] == 14)
        {
            checkCardValueStartingPlayer = 10;
        }
        if (selectedCardNumberByPlayer[whoWonLastRound - 1] == 15)
        {
            checkCardValueStartingPlayer = 11;
        }
        // The trick is worth the sum of all six card values; empty seats, with number 0, add
        // nothing. For example, a lead of 12 (2 points) followed by a 14 (10 points) gives 12.
        winningRoundScore = 0;
        for (int countSelectedCardsByPlayers = 0; countSelectedCardsByPlayers < 6; countSelectedCardsByPlayers++)
        {
            if (selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 3 || selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 4 || selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 5 || selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 6)
            {
                checkCardValueCurrentPlayer[countSelectedCardsByPlayers] = 0;
            }
            if (selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 12)
            {
                checkCardValueCurrentPlayer[countSelectedCardsByPlayers] = 2;
            }
            if (selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 11)
            {
                checkCardValueCurrentPlayer[countSelectedCardsByPlayers] = 3;
            }
            if (selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 13)
            {
                checkCardValueCurrentPlayer[countSelectedCardsByPlayers] = 4;
            }
            // After scoring, a 14 is rewritten in place to 7 and a 15 to 1. Only the tie-break
            // below reads the rewritten numbers, and the array is cleared at the end of the
            // method.
            if (selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 14)
            {
                selectedCardNumberByPlayer[countSelectedCardsByPlayers] = 7;
                checkCardValueCurrentPlayer[countSelectedCardsByPlayers] = 10;
            }
            if (selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 15)
            {
                selectedCardNumberByPlayer[countSelectedCardsByPlayers] = 1;
                checkCardValueCurrentPlayer[countSelectedCardsByPlayers] = 11;
            }
            if (selectedCardNumberByPlayer[countSelectedCardsByPlayers] == 0)
            {
                checkCardValueCurrentPlayer[countSelectedCardsByPlayers] = 0;
            }
            winningRoundScore = winningRoundScore + checkCardValueCurrentPlayer[countSelectedCardsByPlayers];
        }



        // winnerFromArray is a 0-based index. Each card of the winning suit is compared with the
        // current best card.
        winnerFromArray = whoWonLastRound - 1;
        winningSuit = suitPlayedByLastRoundWinner;
        // Example: the leader at index 0 plays an 11 worth 3, and index 2 follows suit with a 13
        // worth 4, so winnerFromArray becomes 2. If index 4 then plays a 12 of the same suit,
        // worth 2, index 2 stays the winner.
        for (int countSelectedCardsByPlayers = 0; countSelectedCardsByPlayers < 6; countSelectedCardsByPlayers++)
        {
            if (selectedCardCategoryByPlayer[countSelectedCardsByPlayers] == winningSuit)
            {
                if (checkCardValueCurrentPlayer[winnerFromArray] > checkCardValueCurrentPlayer[countSelectedCardsByPlayers])
                {
                    winnerFromArray = winnerFromArray;
                }
                if (checkCardValueCurrentPlayer[winnerFromArray] < checkCardValueCurrentPlayer[countSelectedCardsByPlayers])
                {
                    winnerFromArray = countSelectedCardsByPlayers;
                }
                // When values are equal, the higher card number wins. The leader's own slot is
                // left out of this tie-break.
                if (checkCardValueCurrentPlayer[winnerFromArray] == checkCardValueCurrentPlayer[countSelectedCardsByPlayers] && countSelectedCardsByPlayers != whoWonLastRound - 1)
                {
                    if (selectedCardNumberByPlayer[winnerFromArray] > selectedCardNumberByPlayer[countSelectedCardsByPlayers])
                    {
                        winnerFromArray = winnerFromArray;
                    }
                    if (selectedCardNumberByPlayer[winnerFromArray] < selectedCardNumberByPlayer[countSelectedCardsByPlayers])
                    {
                        winnerFromArray = countSelectedCardsByPlayers;
                    }
                }

            }
            // The first trump on a non-trump trick takes it; later trumps go through the branch
            // above. Because the suit is compared as a string, the names must match exactly.
            if (selectedCardCategoryByPlayer[countSelectedCardsByPlayers] != suitPlayedByLastRoundWinner && winningSuit != dominantSuit)
            {
                if (selectedCardCategoryByPlayer[countSelectedCardsByPlayers] == dominantSuit)
                {
                    winningSuit = dominantSuit;
                    winnerFromArray = countSelectedCardsByPlayers;
                }
            }
        }


        // winnerFromArray is 0-based here, so the popup looks up the seat with it directly. The
        // increment then turns it into the 1-based ID used for the turn and the score. Example:
        // index 2 shows the name at playerPos[2], then player 3 leads next and scores[2] grows by
        // the trick's worth.
        whoWonLastRound = winnerFromArray;
        GamePlayController._instance.ShowPopUpDialogue ("Round won by "+GamePlayController._instance.userNamesString [CardScript._instance.playerPos [whoWonLastRound]-1]);
        whoWonLastRound ++;
        checkWhichPlayersTurn = whoWonLastRound;
        scores[whoWonLastRound - 1] = scores[whoWonLastRound - 1] + winningRoundScore;

        // The label is chosen by the winner's seat, not by player ID.
        scoresText[CardScript._instance.playerPos[whoWonLastRound-1] - 1].text = "" + scores[whoWonLastRound - 1];
        // Every played card is moved under the winner's seat pile, shown face down and removed
        // from the array, so the next trick starts with all slots null.
        for (int selectedCardGameobjectcount = 0; selectedCardGameobjectcount < selectedCardGameobjects.Length; selectedCardGameobjectcount++)
        {
            if (selectedCardGameobjects[selectedCardGameobjectcount] != null)
            {
                selectedCardGameobjects[selectedCardGameobjectcount].transform.parent = finalPositionOfCard[CardScript._instance.playerPos[whoWonLastRound - 1]-1].transform;
                selectedCardGameobjects[selectedCardGameobjectcount].GetComponent<Image>().sprite = backSprite;
                selectedCardGameobjects[selectedCardGameobjectcount] = null;
                
            }

        }
        // Replacement dealing is called by name one second later, so it runs after this method has
        // cleared the arrays below.
        Invoke("GiveCommandToInstantiateMoreCards", 1f);
        for (int countSelectedCardsByPlayers = 0; countSelectedCardsByPlayers < selectedCardCategoryByPlayer.Length; countSelectedCardsByPlayers++)
        {
            selectedCardCategoryByPlayer[countSelectedCardsByPlayers] = "null";
            selectedCardNumberByPlayer[countSelectedCardsByPlayers] = 0;
        }
    }
    /// <summary>
    /// Both the score and the label are indexed by player ID minus one here, whereas
    /// CheckWhoWonRound picks the label by seat.
    /// </summary>
    void ApplyScoreAsText(int whoWon, int scoreOfHim)
    {
        scores[whoWon - 1] = scores[whoWon - 1] + scoreOfHim;
        scoresText[whoWon - 1].text = "" + scores[whoWon - 1];
    }
    void GiveCommandToInstantiateMoreCards()
    {
    }
    /// <summary>
    /// Counts empty slots in player one's hand only. The canvas is closed as soon as the running
    /// count equals five during the scan.
    /// </summary>
    void CheckForGameOver()
    {
        checkIfAllCardsHaveBeenPlayed = 0;
        foreach (Sprite idCheck in CardScript._instance.player1Cards)
        {
            if (idCheck == null)
            {
                checkIfAllCardsHaveBeenPlayed++;
            }
            if (checkIfAllCardsHaveBeenPlayed == 5)
            {
                GamePlayController._instance.CloseMainGameplayCanvas();
            }
        }
    }

    /// <summary>
    /// Must be called before the next deal. Without it the pass counter climbs past 2,
    /// checkIfAllCardsDistributed stays true, and no card coroutine is started.
    /// </summary>
    void ResetRoundNumberForCardInstantiation()
    {
        roundNumberForCardInstantiation = 1;
        checkIfAllCardsDistributed = false;
    }
    /// <summary>
    /// Each call deals one card to the player in CardScript.throwCardAtThisPlayer and then advances
    /// to the next player.
    /// </summary>
    void InstantiateCards(int numberOfPlayersGoingToPlay)
    {


        checkIfCardInstantiatedOrNot = true;
        aCard = Instantiate(CardScript._instance.cardPrefab, CardScript._instance.gameObject.transform.localPosition, CardScript._instance.gameObject.transform.localRotation);
        aCard.transform.SetParent(CardScript._instance.cardParent.transform);
        aCard.transform.localPosition = CardScript._instance.cardHolder.transform.localPosition;
        aCard.transform.localScale = new Vector3(0.55f, 0.55f, 1);

        // The card is flagged as the local player's when the receiving player's seat equals this
        // client's position on the table.
        if (CardScript._instance.playerPos[CardScript._instance.throwCardAtThisPlayer - 1] == CardScript._instance.myPositionOnTable)
        {
            aCard.GetComponent<CardProperties>().isMyCard = true;
        }

        aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard = CardScript._instance.throwCardAtThisPlayer;
        // The new card reuses the hand slot the player last played from and is stored in that
        // player's object array at the same slot.
        aCard.GetComponent<CardProperties>().cardNumberPosition = lastSelectedCardPositionByPlayers[aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1];
        if (aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard == 1)
        {
            CardScript._instance.player1CardsGameObject[lastSelectedCardPositionByPlayers[aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1] - 1] = aCard;
        }
        if (aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard == 2)
        {
            CardScript._instance.player2CardsGameObject[lastSelectedCardPositionByPlayers[aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1] - 1] = aCard;
        }
        if (aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard == 3)
        {
            CardScript._instance.player3CardsGameObject[lastSelectedCardPositionByPlayers[aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1] - 1] = aCard;
        }
        if (aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard == 4)
        {
            CardScript._instance.player4CardsGameObject[lastSelectedCardPositionByPlayers[aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1] - 1] = aCard;
        }
        if (aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard == 5)
        {
            CardScript._instance.player5CardsGameObject[lastSelectedCardPositionByPlayers[aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1] - 1] = aCard;
        }
        if (aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard == 6)
        {
            CardScript._instance.player6CardsGameObject[lastSelectedCardPositionByPlayers[aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1] - 1] = aCard;
        }
        // Sibling order reserves five slots per player. For example, owner 3 at slot 2 gets index
        // 1 + 5 × 2 = 11.
        aCard.transform.SetSiblingIndex(aCard.GetComponent<CardProperties>().cardNumberPosition - 1 + 5 * (aCard.GetComponent<CardProperties>().whichPlayerHaveThisCard - 1));
        // Serving the last player raises the pass counter. Because it starts at 1, the first
        // completed pass sets checkIfAllCardsDistributed and schedules CheckForTurnOnOffCards two
        // seconds later. Example with four players: dealing to player 4 raises the counter to 2,
        // and the target wraps from 4 to 0 and then to 1.
        if (CardScript._instance.throwCardAtThisPlayer == numberOfPlayersGoingToPlay)
        {
            roundNumberForCardInstantiation++;
        }
        if (roundNumberForCardInstantiation == 2)
        {
            checkIfAllCardsDistributed = true;
            Invoke("CheckForTurnOnOffCards", 2f);
        }
        if (CardScript._instance.throwCardAtThisPlayer == numberOfPlayersGoingToPlay)
        {
            CardScript._instance.throwCardAtThisPlayer = 0;
        }
        CardScript._instance.throwCardAtThisPlayer++;
        // The coroutine starts for every card except the one that completes the pass.
        if (!checkIfAllCardsDistributed)
        {
            StartCoroutine(TransformCardToDestination());

        }
    }
    void CheckForTurnOnOffCards()
    {
    }
    void checkCounterIncrease()
    {
        counterCheckIfAllClientsAnimationComplete++;
    }
    void checkCounterReset()
    {
        counterCheckIfAllClientsAnimationComplete = 0;
    }

    /// <summary>
    /// Waits one second and then ends.
    /// </summary>
    IEnumerator TransformCardToDestination()
    {
        yield return new WaitForSeconds(1f);
    }
}
