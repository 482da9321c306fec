using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public class CardScript : MonoBehaviour {

	public static CardScript _instance;
	[HideInInspector]
	public bool checkForKickStart;
	bool checkIfCardIsInstantiated;
	bool checkIfAllCardsDistributed;
	[HideInInspector]
	public int numberOfCardsToDistributePerPerson = 6;
	public int throwCardAtThisPlayer = 1;
	[HideInInspector]
	public int roundNumber = 1;
	bool haveISeenMyCards;
	bool didSomeoneWonBidding;
	public bool isBiddingGameOver;
	public bool isSinglePlayerGame;

	GameObject ACard;

	public GameObject cardHolder;
	public GameObject cardPrefab;
	public GameObject cardParent;
	public GameObject[] myCards = new GameObject[5];

	public List<Sprite> cards = new List<Sprite> ();
	public List<int> players = new List<int> ();
	public List<int> playerPos = new List<int> ();

	public List<List<Sprite>> allCards = new List<List<Sprite>>();

	public GameObject[] player1CardsGameObject = new GameObject[5];
	public GameObject[] player2CardsGameObject = new GameObject[5];
	public GameObject[] player3CardsGameObject = new GameObject[5];
	public GameObject[] player4CardsGameObject = new GameObject[5];
	public GameObject[] player5CardsGameObject = new GameObject[5];
	public GameObject[] player6CardsGameObject = new GameObject[5];

	public Sprite[] player1Cards = new Sprite[5];
	public Sprite[] player2Cards = new Sprite[5];
	public Sprite[] player3Cards = new Sprite[5];
	public Sprite[] player4Cards = new Sprite[5];
	public Sprite[] player5Cards = new Sprite[5];
	public Sprite[] player6Cards = new Sprite[5];

	private int receivedPlayerCardPos;
	public int checkWhichPlayersTurn;
	private int currentSiblingIndex;

	public GameObject[] CardSolePosition = new GameObject[6]; // For Player 1. P1P2P3 in upper section and P4P5P6 in lower section.
	private int counterForSeat;
	private bool counterCheckForSeat;
	[HideInInspector]
	public int playerIdToInt;

	// Below are the objects which has all the final destination points for all players
	public GameObject[] cardFinalDestinationFor1 = new GameObject[5];
	public GameObject[] cardFinalDestinationFor2 = new GameObject[5];
	public GameObject[] cardFinalDestinationFor3 = new GameObject[5];
	public GameObject[] cardFinalDestinationFor4 = new GameObject[5];
	public GameObject[] cardFinalDestinationFor5 = new GameObject[5];
	public GameObject[] cardFinalDestinationFor6 = new GameObject[5];
	public string[] selectedCardCategoryForBidding = new string[6];
	public int[] selectedCardNumberForBidding = new int[6];
	float desiredXPos;
	float desiredYPos;
	float timeRequireToReachDestination;
	public int myPositionOnTable;
	Sprite randomSelectedSprite;
	private bool checkForEnoughPlayersConnected;
	GameObject cardAboutToGetRotated;
	int counter;
	bool counterCheck;
	int cardIdToRemove;
	private string selectedRandomCardNameFromBidding;
	private string selectedRandomCardNumberFromBidding;
	private int randomNumber;
	private Sprite tempSprite;
	private int checkAtWhatPosToInstantiate;

	private bool checkIfCardReachedFinalDestination;

	public float finalDesiredPosX;
	public float finalDesiredPOsY;
	// Use this for initialization
	void Start () {

		_instance = this;

	}

	public void LetsCheckIfEnoughPlayerConnected()
	{

		checkForEnoughPlayersConnected = true;

	}

	public void RestartingGame()
	{

		// Clears the five slots of a hand.
		for (int i = 0; i < 5; i++) 
		{
			
			myCards [i] = null;
			player1Cards [i] = null;
			player2Cards [i] = null;
			player3Cards [i] = null;
			player4Cards [i] = null;
			player5Cards [i] = null;
			player6Cards [i] = null;
			player1CardsGameObject [i] = null;
			player2CardsGameObject [i] = null;
			player3CardsGameObject [i] = null;
			player4CardsGameObject [i] = null;
			player5CardsGameObject [i] = null;
			player6CardsGameObject [i] = null;

		}

		// Destroying all the cards from the board

		for (int i = 0; i < cardParent.transform.childCount; i++) 
		{
			
			Destroy (cardParent.transform.GetChild (i).gameObject);

		}

		for (int i = 0; i < SinglePlayerGameplay._instance.finalPositionOfCard.Length; i++) 
		{
			foreach (Transform kidCard in SinglePlayerGameplay._instance.finalPositionOfCard[i].transform)	
			{

				Destroy (kidCard.gameObject);

			}
		}

		// The next deal starts from the first round and the first slot of myCards.
		roundNumber = 1;
		checkAtWhatPosToInstantiate = 0;
		checkIfAllCardsDistributed = false;

		// Rebuilds the deck as nine ranks in each of four suits, 36 cards, in place of any cards
		// left in the list. Each name must match a Sprite under Resources or a null is added.
		cards.Clear ();
		cards.Add (Resources.Load ("Clubs_15") as Sprite);
		cards.Add (Resources.Load ("Clubs_3") as Sprite);
		cards.Add (Resources.Load ("Clubs_4") as Sprite);
		cards.Add (Resources.Load ("Clubs_5") as Sprite);
		cards.Add (Resources.Load ("Clubs_6") as Sprite);
		cards.Add (Resources.Load ("Clubs_14") as Sprite);
		cards.Add (Resources.Load ("Clubs_11") as Sprite);
		cards.Add (Resources.Load ("Clubs_12") as Sprite);
		cards.Add (Resources.Load ("Clubs_13") as Sprite);

		cards.Add (Resources.Load ("Diamonds_15") as Sprite);
		cards.Add (Resources.Load ("Diamonds_3") as Sprite);
		cards.Add (Resources.Load ("Diamonds_4") as Sprite);
		cards.Add (Resources.Load ("Diamonds_5") as Sprite);
		cards.Add (Resources.Load ("Diamonds_6") as Sprite);
		cards.Add (Resources.Load ("Diamonds_14") as Sprite);
		cards.Add (Resources.Load ("Diamonds_11") as Sprite);
		cards.Add (Resources.Load ("Diamonds_12") as Sprite);
		cards.Add (Resources.Load ("Diamonds_13") as Sprite);

		cards.Add (Resources.Load ("Hearts_15") as Sprite);
		cards.Add (Resources.Load ("Hearts_3") as Sprite);
		cards.Add (Resources.Load ("Hearts_4") as Sprite);
		cards.Add (Resources.Load ("Hearts_5") as Sprite);
		cards.Add (Resources.Load ("Hearts_6") as Sprite);
		cards.Add (Resources.Load ("Hearts_14") as Sprite);
		cards.Add (Resources.Load ("Hearts_11") as Sprite);
		cards.Add (Resources.Load ("Hearts_12") as Sprite);
		cards.Add (Resources.Load ("Hearts_13") as Sprite);

		cards.Add (Resources.Load ("Spades_15") as Sprite);
		cards.Add (Resources.Load ("Spades_3") as Sprite);
		cards.Add (Resources.Load ("Spades_4") as Sprite);
		cards.Add (Resources.Load ("Spades_5") as Sprite);
		cards.Add (Resources.Load ("Spades_6") as Sprite);
		cards.Add (Resources.Load ("Spades_14") as Sprite);
		cards.Add (Resources.Load ("Spades_11") as Sprite);
		cards.Add (Resources.Load ("Spades_12") as Sprite);
		cards.Add (Resources.Load ("Spades_13") as Sprite);
	}

	// Event which is off in multiplayer and on in singleplayer
	public void ChooseWhereToSit(int photonUserID)
	{
		// photonUserID is 1-based; playerPos maps a player ID to a table position from 1 to 6.
		myPositionOnTable = playerPos [photonUserID-1];
	}

	// Counter of how many players have seen their cards
	void CounterToCheckHowManyPlayersHaveCheckedOnTheirCards(int IDCheck)
	{

		counter = IDCheck;

	}

	// Fires when player presses see cards button
	public void SeeMyCards()
	{
		
		
	}

	// First Remove the selected card from the player then from the deck as well as actual remove it from the list
	void RemoveSelectedCardsFromDeckFromEveryone(int cardLocation, string cardNameToBeRemoved, int iDOfPlayerWhoGaveCommandToDeleteCards, int trueNumber, string category, int value)
	{

		// When several names match, the last match wins; when none match, cardIdToRemove keeps its
		// value from the previous call, so a stale card is taken.
		for (int i = 0; i < cards.Count; i++) 
		{

			if (cards [i].name == cardNameToBeRemoved) 
			{

				cardIdToRemove = i;

			} 
		}

		if (iDOfPlayerWhoGaveCommandToDeleteCards == 1) 
		{

			player1CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueNumberFromDeck = trueNumber;
			player1CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueCardCategory = category;
			player1CardsGameObject [cardLocation].GetComponent<CardProperties> ().cardValue = value;

			player1Cards [cardLocation] = cards [cardIdToRemove];
		}

		if (iDOfPlayerWhoGaveCommandToDeleteCards == 2) 
		{
			player2CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueNumberFromDeck = trueNumber;
			player2CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueCardCategory = category;
			player2CardsGameObject [cardLocation].GetComponent<CardProperties> ().cardValue = value;
			player2Cards [cardLocation] = cards [cardIdToRemove];
		}

		if (iDOfPlayerWhoGaveCommandToDeleteCards == 3) 
		{
			player3CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueNumberFromDeck = trueNumber;
			player3CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueCardCategory = category;
			player3CardsGameObject [cardLocation].GetComponent<CardProperties> ().cardValue = value;
			player3Cards [cardLocation] = cards [cardIdToRemove];
		}

		if (iDOfPlayerWhoGaveCommandToDeleteCards == 4) 
		{
			player4CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueNumberFromDeck = trueNumber;
			player4CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueCardCategory = category;
			player4CardsGameObject [cardLocation].GetComponent<CardProperties> ().cardValue = value;
			player4Cards [cardLocation] = cards [cardIdToRemove];
		}

		if (iDOfPlayerWhoGaveCommandToDeleteCards == 5) 
		{
			player5CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueNumberFromDeck = trueNumber;
			player5CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueCardCategory = category;
			player5CardsGameObject [cardLocation].GetComponent<CardProperties> ().cardValue = value;
			player5Cards [cardLocation] = cards [cardIdToRemove];
		}

		if (iDOfPlayerWhoGaveCommandToDeleteCards == 6) 
		{
			player6CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueNumberFromDeck = trueNumber;
			player6CardsGameObject [cardLocation].GetComponent<CardProperties> ().trueCardCategory = category;
			player6CardsGameObject [cardLocation].GetComponent<CardProperties> ().cardValue = value;
			player6Cards [cardLocation] = cards [cardIdToRemove];
		}


		// Removal happens after the sprite is copied into the player's hand, so the index still
		// points at the chosen card.
		cards.Remove (cards[cardIdToRemove]);

	}

	// Stores the card a player selected during bidding and locks the card buttons
	void AddSelectedCardDuringBiddingInList(int playerID, string cardCategory, int cardNumber)
	{

		// playerID is 1-based; these arrays hold one entry per seat, six in all.
		selectedCardCategoryForBidding [playerID-1] = cardCategory;
		selectedCardNumberForBidding [playerID-1] = cardNumber;

		// Locks every local card button once a bid card is chosen, so each player bids only once;
		// every myCards slot must be filled first.
		for (int i = 0; i < myCards.Length; i++) 
		{

			myCards [i].GetComponent<Button> ().enabled = false;

		}
	}

	void IncreaseCounterForTurnCheck()
	{

		checkWhichPlayersTurn += 1;

	}

	void ResetCounterForTurnCheck()
	{

		checkWhichPlayersTurn = 1;

	}

	void TurnOnOffCardsButton()
	{

	}	

	// Event which fires when you press skip bidding button to stop your turn
	public void SkipBiddingTurn(int playerID)
	{
		
		
	}


	void DelayEventOfSkipBidding()
	{
		
		
	}

	void CheckWhichPlayerTurnFunction()
	{
		
		
	}

	// if computer won the bid, then computer picks a card from the left over cards and then calls LetsSeeWhoWonBidding();
	void RandomCardFromRemainingCards()
	{

		// Unity's int Range excludes the maximum, so the index is always valid while cards is not
		// empty; an empty deck throws.
		randomNumber = UnityEngine.Random.Range (0, cards.Count);

		randomSelectedSprite = cards [randomNumber];

		// Sprite names are expected as Category_Number, for example "Spades_12"; a name without an
		// underscore throws at the second part.
		string[] splitCardName = randomSelectedSprite.name.Split ('_');

		selectedRandomCardNameFromBidding = splitCardName [0];
		selectedRandomCardNumberFromBidding = splitCardName [1];

		// The pop-up shows at 2 seconds and the winner is resolved at 4, giving the pop-up time on
		// screen before the hands change.
		Invoke ("ShowPopUpOfComputerChosenCard", 2);
		Invoke ("Medium", 4);
	}

	void ShowPopUpOfComputerChosenCard()
	{

		
	}

	void Medium()
	{

		LetsSeeWhoWonBidding (selectedRandomCardNameFromBidding, selectedRandomCardNumberFromBidding);

	}

	void LetsSeeWhoWonBidding( string randomCardCategoryFromDeck, string randomCardNumberFromDeck)
	{

		// In single player the player always wins the bid, so player 1's bid card is swapped with the deck card.
		ReplaceTheBiddingCard (1, randomCardCategoryFromDeck, randomCardNumberFromDeck);
		CheckIfBiddingGameOver ();

	}

	// This scripts replaces the deck values of who won bidding with the actual cards. for example if a player won bidding with 12_Spades then 12_Spade is given to that player and 
	// replaced with a random 12_Hearts, 13_Spades etc etc
	void ReplaceTheBiddingCard(int thisPlayerWonBidding, string randomSelectedCardCategory, string randomSelectedCardNumber)
	{

		for (int i = 0; i < 5; i++) 
		{

		}

		if (thisPlayerWonBidding == 1) 
		{
			                           
			for (int i = 0; i < player1Cards.Length; i++) 
			{
				
				// Compares with the Category_Number format the bid was stored in. The winner's bid
				// card is swapped with the deck card, so the deck still holds the same number of
				// cards and no card is duplicated.
				if (player1Cards [i].name == selectedCardCategoryForBidding[thisPlayerWonBidding - 1] + "_" + selectedCardNumberForBidding[thisPlayerWonBidding - 1]) 
				{
					
					tempSprite = player1Cards [i];

					for (int j = 0; j < cards.Count; j++) 
					{

						if (cards [j].name == randomSelectedCardCategory + "_" + randomSelectedCardNumber) 
						{
							
							player1Cards [i] = cards [j];					

							cards [j] = tempSprite;					

							// Stops after the first matching deck card so the swapped-in bid card
							// is not matched again.
							break;
						}	


					}
				}
			}

		}

		if (thisPlayerWonBidding == 2) 
		{

			for (int i = 0; i < player2Cards.Length; i++) 
			{

				if (player2Cards [i].name == selectedCardCategoryForBidding[thisPlayerWonBidding - 1] + "_" + selectedCardNumberForBidding[thisPlayerWonBidding - 1]) 
				{

					tempSprite = player2Cards [i];

					for (int j = 0; j < cards.Count; j++) 
					{

						if (cards [j].name == randomSelectedCardCategory + "_" + randomSelectedCardNumber) 
						{

							player2Cards [i] = cards [j];					

							cards [j] = tempSprite;					

							break;
						}	


					}
				}
			}

		}

		if (thisPlayerWonBidding == 3) 
		{

			for (int i = 0; i < player3Cards.Length; i++) 
			{

				if (player3Cards [i].name == selectedCardCategoryForBidding[thisPlayerWonBidding - 1] + "_" + selectedCardNumberForBidding[thisPlayerWonBidding - 1]) 
				{

					tempSprite = player3Cards [i];

					for (int j = 0; j < cards.Count; j++) 
					{

						if (cards [j].name == randomSelectedCardCategory + "_" + randomSelectedCardNumber) 
						{

							player3Cards [i] = cards [j];					

							cards [j] = tempSprite;					

							break;
						}	
					}
				}
			}

		}

		if (thisPlayerWonBidding == 4) 
		{

			for (int i = 0; i < player4Cards.Length; i++) 
			{

				if (player4Cards [i].name == selectedCardCategoryForBidding[thisPlayerWonBidding - 1] + "_" + selectedCardNumberForBidding[thisPlayerWonBidding - 1]) 
				{

					tempSprite = player4Cards [i];

					for (int j = 0; j < cards.Count; j++) 
					{

						if (cards [j].name == randomSelectedCardCategory + "_" + randomSelectedCardNumber) 
						{

							player4Cards [i] = cards [j];					

							cards [j] = tempSprite;					

							break;
						}	


					}
				}
			}

		}

		if (thisPlayerWonBidding == 5) 
		{

			for (int i = 0; i < player5Cards.Length; i++) 
			{

				if (player5Cards [i].name == selectedCardCategoryForBidding[thisPlayerWonBidding - 1] + "_" + selectedCardNumberForBidding[thisPlayerWonBidding - 1]) 
				{

					tempSprite = player5Cards [i];

					for (int j = 0; j < cards.Count; j++) 
					{

						if (cards [j].name == randomSelectedCardCategory + "_" + randomSelectedCardNumber) 
						{

							player5Cards [i] = cards [j];					

							cards [j] = tempSprite;					

							break;
						}	


					}
				}
			}

		}

		if (thisPlayerWonBidding == 6) 
		{

			for (int i = 0; i < player6Cards.Length; i++) 
			{

				if (player6Cards [i].name == selectedCardCategoryForBidding[thisPlayerWonBidding - 1] + "_" + selectedCardNumberForBidding[thisPlayerWonBidding - 1]) 
				{

					tempSprite = player6Cards [i];

					for (int j = 0; j < cards.Count; j++) 
					{

						if (cards [j].name == randomSelectedCardCategory + "_" + randomSelectedCardNumber) 
						{

							player6Cards [i] = cards [j];					

							cards [j] = tempSprite;					

							break;
						}	


					}
				}
			}
		}

		// Refreshes the local card displays after any swap; this runs even when the winner is a
		// different seat.
		for (int i = 0; i < myCards.Length; i++) 
		{
			
			myCards [i].GetComponent<CardProperties> ().ShowCardProperty ();

		}
	}


	// In this script the buttons are changed from back site image to front site image.
	// Even the buttons needs to be replaced in bidding game over as the lower deck value must be passed to upper deck. 
	// Where as sole function is to replace front buttons so the right card is showned
	void ReplaceSpritesOfButtons(int playerID)
	{

		if (playerID == 1) 
		{

			for (int i = 0; i < myCards.Length; i++) 
			{

				myCards [i].GetComponent<Image> ().sprite = player1Cards [i];

			}

		}

		if (playerID == 2)
		{

			for (int i = 0; i < myCards.Length; i++) 
			{

				myCards [i].GetComponent<Image> ().sprite = player2Cards [i];

			}

		}

		if (playerID == 3) 
		{

			for (int i = 0; i < myCards.Length; i++) 
			{

				myCards [i].GetComponent<Image> ().sprite = player3Cards [i];

			}

		}

		if (playerID == 4) 
		{
			
			for (int i = 0; i < myCards.Length; i++) 
			{

				myCards [i].GetComponent<Image> ().sprite = player4Cards [i];

			}

		}


		if (playerID == 5) 
		{
			
			for (int i = 0; i < myCards.Length; i++) 
			{

				myCards [i].GetComponent<Image> ().sprite = player5Cards [i];

			}

		}


		if (playerID == 6) 
		{
			
			for (int i = 0; i < myCards.Length; i++) 
			{

				myCards [i].GetComponent<Image> ().sprite = player6Cards [i];

			}

		}
	}

	// Marks bidding as over, in single player the player always wins the bid 
	void CheckIfBiddingGameOver()
	{
		
		// Single player also sets isSinglePlayerGame here, so any later check of that flag treats
		// this table as single player.
		isBiddingGameOver = true;
		isSinglePlayerGame = true;
	}

	// REduces the total card to a card per person, its a literal call
	void AdjustNumberOfCardsToBeDistributed()
	{

		// InstantiateACard stops the deal when roundNumber reaches this value, so 2 deals one round.
		numberOfCardsToDistributePerPerson = 2;

	}

	// From different solepositions the cards are called from here (Distribute Cards)
	public void InstantiateACard(int numberOfPlayersGoingToPlay)
	{

		// The prefab is re-parented and reset right away, so the spawn position and rotation here
		// are overwritten at once.
		ACard = Instantiate (cardPrefab, transform.localPosition, transform.localRotation) as GameObject;

		ACard.transform.SetParent (cardParent.transform);
		ACard.transform.localPosition = cardHolder.transform.localPosition;
		ACard.transform.localRotation = Quaternion.Euler (0,0,0);

		// Cards start at 0.3 scale on the deck holder position before moving out to their seats.
		ACard.transform.localScale = new Vector3 (0.3f, 0.3f, 1f);

		// Only cards dealt to the local seat are tinted, flagged as mine and stored in myCards in
		// deal order; RestartingGame sets checkAtWhatPosToInstantiate back to 0 for the next deal.
		if (playerPos [throwCardAtThisPlayer - 1] == myPositionOnTable) {
			ACard.GetComponent<Image> ().color = Color.green;
			ACard.GetComponent<CardProperties> ().isMyCard = true;
			myCards [checkAtWhatPosToInstantiate] = ACard;
			checkAtWhatPosToInstantiate++;
		}

		ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard = throwCardAtThisPlayer;
		ACard.GetComponent<CardProperties> ().cardNumberPosition = roundNumber;

		// Tagging Card game object to players list of cards. For example player 1 should see all his cards at once. For this CardScript script has a player list of cards
		// Each list of card has gameobject which is brought to this script. throwCardAtThisplayer is the current local variable which tells which players turn is it

		if (ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard == 1) {

			// Slot index is roundNumber - 1, read before roundNumber is advanced below, so round 1
			// fills slot 0.
			_instance.player1CardsGameObject [roundNumber - 1] = ACard;

		}
		if (ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard == 2) {

			_instance.player2CardsGameObject [roundNumber - 1] = ACard;
		}
		if (ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard == 3) {

			_instance.player3CardsGameObject [roundNumber - 1] = ACard;
		}
		if (ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard == 4) {

			_instance.player4CardsGameObject [roundNumber - 1] = ACard;
		}
		if (ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard == 5) {

			_instance.player5CardsGameObject [roundNumber - 1] = ACard;
		}
		if (ACard.GetComponent<CardProperties> ().whichPlayerHaveThisCard == 6) {

			_instance.player6CardsGameObject [roundNumber - 1] = ACard;
		}


		// roundNumber only advances after the last seat in play gets its card, so every seat
		// receives round N before any seat gets round N+1.
		if (throwCardAtThisPlayer == numberOfPlayersGoingToPlay) {

			roundNumber += 1;

		}

		// Distribution stops when roundNumber reaches numberOfCardsToDistributePerPerson, not when
		// it passes it, so the default of 6 yields five rounds per player, matching the five-slot
		// player arrays.
		if (roundNumber == numberOfCardsToDistributePerPerson) {

			checkIfAllCardsDistributed = true;

		}


		// Seat layout positions, indexed by table position rather than player ID. Each later round
		// shifts the card 40 units right: round 3 at position 1 lands at -486 + 80 = -406.
		if (playerPos [throwCardAtThisPlayer - 1] == 1) {
			desiredXPos = -486f + ((roundNumber - 1) * 40);
			desiredYPos = 150f;
		}
		if (playerPos [throwCardAtThisPlayer - 1] == 2) {
			desiredXPos = -123f + ((roundNumber - 1) * 40);
			desiredYPos = 190f;
		}
		if (playerPos [throwCardAtThisPlayer - 1] == 3) {
			desiredXPos = 284 + ((roundNumber - 1) * 40);
			desiredYPos = 150f;
		}
		if (playerPos [throwCardAtThisPlayer - 1] == 4) {
			desiredXPos = 331f + ((roundNumber - 1) * 40);
			desiredYPos = -300.0f;
		}
		if (playerPos [throwCardAtThisPlayer - 1] == 5) {
			desiredXPos = -122 + ((roundNumber - 1) * 40);
			desiredYPos = -360f;
		}
		if (playerPos [throwCardAtThisPlayer - 1] == 6) {
			desiredXPos = -574 + ((roundNumber - 1) * 40);
			desiredYPos = -300f;
		}

		// Wraps the seat pointer back to 1 after the last active seat; the increment below turns 0
		// into 1.
		if (throwCardAtThisPlayer == numberOfPlayersGoingToPlay) {
			throwCardAtThisPlayer = 0;
		}

		throwCardAtThisPlayer += 1;


		checkForKickStart = false;
		checkIfCardIsInstantiated = true;

		// After the final card the per-card move is skipped; the Update block for
		// checkIfAllCardsDistributed slides every hand to its final slots instead.
		if (!checkIfAllCardsDistributed) {
			
			StartCoroutine (TransformCardToDestination ());

		}

	}

	void RefilterSiblingIndex()
	{

		for (int i = 0; i < cardParent.transform.childCount; i++) {

			// Packs children into seat-major order, five slots per seat: index =
			// (cardNumberPosition - 1) + 5 * (seat - 1). Round 3 for player 2 lands at 2 + 5 = 7.
			// Cards with more than five rounds or seat above six would push past the child count.
			cardParent.transform.GetChild (i).transform.SetSiblingIndex ((cardParent.transform.GetChild (i).GetComponent<CardProperties>().cardNumberPosition - 1)  +( 5 * (cardParent.transform.GetChild (i).GetComponent<CardProperties>().whichPlayerHaveThisCard - 1)));


		}

	}

	IEnumerator TransformCardToDestination()
	{

		// Short pause lets Update's lerp run for a few frames before the card is snapped exactly
		// onto its target.
		yield return new WaitForSeconds (0.2f);

			ACard.transform.localPosition = new Vector3 (desiredXPos, desiredYPos, 0f);
			ACard.transform.rotation = Quaternion.Euler (0, 0, 0);


		checkIfCardIsInstantiated = false;


	}
	// Update is called once per frame
	void Update () {



		if (checkForKickStart) 
		{
			
			



		}

		if (checkIfCardIsInstantiated) {
			
			// Lerping by 0.5 each frame halves the remaining gap every frame, so exact equality is
			// only reached through Vector3's approximate != or the coroutine's snap.
			if (ACard.transform.localPosition != new Vector3 (desiredXPos, desiredYPos, 0f) && !checkIfAllCardsDistributed) {

				ACard.transform.localPosition = Vector3.Lerp (ACard.transform.localPosition, new Vector3 (desiredXPos, desiredYPos, 0f), 0.5f);


			} 
			else 
			{

				checkIfCardIsInstantiated = false;

			}

		}

		// Runs every frame once dealing is done; each hand's dealt cards keep halving their distance
		// to the final slots. The local hand always goes to the position-5 destinations, so the local player is
		// always shown in seat 5.
		if (checkIfAllCardsDistributed) {
			
			foreach(Transform kid in cardParent.transform)	
			{

				if (!kid.GetComponent<CardProperties> ().isMyCard) {
					
					Debug.Log (playerPos [kid.GetComponent<CardProperties> ().whichPlayerHaveThisCard - 1]); 

					if (playerPos [kid.GetComponent<CardProperties> ().whichPlayerHaveThisCard - 1] == 1) {
						
						for (int i = 0; i < roundNumber - 1; i++) {

							_instance.player1CardsGameObject [i].transform.localPosition = Vector3.Lerp (_instance.player1CardsGameObject [i].transform.localPosition, cardFinalDestinationFor1 [i].transform.GetComponent<RectTransform> ().localPosition, 0.5f);

						}

					}

					if (playerPos [kid.GetComponent<CardProperties> ().whichPlayerHaveThisCard - 1] == 2) {

						for (int i = 0; i < roundNumber - 1; i++) {

							_instance.player2CardsGameObject [i].transform.localPosition = Vector3.Lerp (_instance.player2CardsGameObject [i].transform.localPosition, cardFinalDestinationFor2 [i].transform.GetComponent<RectTransform> ().localPosition, 0.5f);

						}

					}

					if (playerPos [kid.GetComponent<CardProperties> ().whichPlayerHaveThisCard - 1] == 3) {

						for (int i = 0; i < roundNumber - 1; i++) {

							_instance.player3CardsGameObject [i].transform.localPosition = Vector3.Lerp (_instance.player3CardsGameObject [i].transform.localPosition, cardFinalDestinationFor3 [i].transform.GetComponent<RectTransform> ().localPosition, 0.5f);

						}

					}

					if (playerPos [kid.GetComponent<CardProperties> ().whichPlayerHaveThisCard - 1] == 4) {

						for (int i = 0; i < roundNumber - 1; i++) {

							_instance.player4CardsGameObject [i].transform.localPosition = Vector3.Lerp (_instance.player4CardsGameObject [i].transform.localPosition, cardFinalDestinationFor4 [i].transform.GetComponent<RectTransform> ().localPosition, 0.5f);

						}

					}

					// Table position 5's slots take the local hand moved below, so the hand at
					// position 5 takes the slots of the local player's own position.
					if (playerPos [kid.GetComponent<CardProperties> ().whichPlayerHaveThisCard - 1] == 5) {

						GameObject[] mySeatDestination = new GameObject[][] { cardFinalDestinationFor1, cardFinalDestinationFor2, cardFinalDestinationFor3, cardFinalDestinationFor4, cardFinalDestinationFor5, cardFinalDestinationFor6 } [myPositionOnTable - 1];

						for (int i = 0; i < roundNumber - 1; i++) {

							_instance.player5CardsGameObject [i].transform.localPosition = Vector3.Lerp (_instance.player5CardsGameObject [i].transform.localPosition, mySeatDestination [i].transform.GetComponent<RectTransform> ().localPosition, 0.5f);

						}

					}

					if (playerPos [kid.GetComponent<CardProperties> ().whichPlayerHaveThisCard - 1] == 6) {

						for (int i = 0; i < roundNumber - 1; i++) {

							_instance.player6CardsGameObject [i].transform.localPosition = Vector3.Lerp (_instance.player6CardsGameObject [i].transform.localPosition, cardFinalDestinationFor6 [i].transform.GetComponent<RectTransform> ().localPosition, 0.5f);

						}

					}	

				}
			}

			for (int i = 0; i < roundNumber - 1; i++) {

				_instance.myCards[i].transform.localPosition = Vector3.Lerp (_instance.myCards [i].transform.localPosition, cardFinalDestinationFor5 [i].transform.GetComponent<RectTransform> ().localPosition, 0.5f);

			}

		}

	}
}
