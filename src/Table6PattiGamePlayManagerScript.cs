/*
 * Runs the six-card table. Start creates the state arrays, so it has to run before any dealing or
 * selection. JoinARandomRoom sets the minimum money for the room type, tells RandomMatchmaker to
 * set its pot cap, and switches to the play panel. distributeCards deals six different random
 * sprites into the player's card images. Taps toggle a selection flag for each card slot, and
 * sorting reorders the shown cards by their numeric sprite names.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class Table6PattiGamePlayManagerScript : MonoBehaviour {
    public static Table6PattiGamePlayManagerScript instance;
    public GameObject playGamePanel, levelSelectPanel, table6PattiPanel;
    public Sprite[] allCards;
    public Image[] player1CardsData;
    ArrayList selectedCardList;
    int minMoneyNeeded;
    int[] choiceOfCards;
    bool[] isCardSelected;

	// Use this for initialization
	void Start () {
        instance = this;
        // Only the first six slots are written by dealing, and 0 marks an empty slot.
        choiceOfCards = new int[52];
        isCardSelected = new bool[6];
        selectedCardList = new ArrayList();
	}
	
    public void JoinARandomRoom(int roomType)
    {
        // This is the same eleven-step ladder that Table666Script's slider produces. Any other
        // type leaves minMoneyNeeded unchanged.
        if (roomType == 1)
        {
            minMoneyNeeded = 400;
        }
        else if (roomType == 2)
        {
            minMoneyNeeded = 1000;
        }
        else if (roomType == 3)
        {
            minMoneyNeeded = 2000;
        }
        else if (roomType == 4)
        {
            minMoneyNeeded = 4000;
        }
        else if (roomType == 5)
        {
            minMoneyNeeded = 8000;
        }
        else if (roomType == 6)
        {
            minMoneyNeeded = 16000;
        }
        else if (roomType == 7)
        {
            minMoneyNeeded = 32000;
        }
        else if (roomType == 8)
        {
            minMoneyNeeded = 64000;
        }
        else if (roomType == 9)
        {
            minMoneyNeeded = 8000;
        }
        else if (roomType == 10)
        {
            minMoneyNeeded = 100000;
        }
        else if (roomType == 11)
        {
            minMoneyNeeded = 500000;
        }

		RandomMatchmaker._instance.JoinOrCreateRoom6Patti (roomType);
        playGamePanel.SetActive(true);
        table6PattiPanel.SetActive(false);
        levelSelectPanel.SetActive(false);
    }
    public void distributeCards()
    {
        // choiceOfCards is overwritten slot by slot. While slot i is being dealt, slots i to 5
        // still hold the previous hand, so those cards are excluded from the new deal as well.
        for (int i = 0; i < 6; i++)
        {
            int cardIndex = selectCards();
            choiceOfCards[i] = cardIndex + 1;
            selectedCardList.Add(allCards[cardIndex]);
            player1CardsData[i].sprite = allCards[cardIndex];
        }
    }
    int selectCards()
    {
        bool isSameCard = false;
        // Integer Random.Range excludes its upper bound, so cardIndex runs from 0 to Length - 1.
        int cardIndex = UnityEngine.Random.Range(0, allCards.Length);
        // choiceOfCards holds each dealt index plus one (0 is no card); checking every entry keeps
        // the six dealt cards different.
        for (int i = 0; i < choiceOfCards.Length; i++)
        {
            if (choiceOfCards[i] == cardIndex + 1)
            {
                isSameCard = true;
            }
        }
        if (isSameCard)
        {
            // Draws again until it finds an index that is not taken, so allCards must have more
            // entries than the marked slots or this never returns.
            return selectCards();
        }
        return cardIndex;
    }
    public void selectCardByUser(GameObject obj)
    {
        // The tapped object's name must parse as a 1-based slot number. For example, "3" toggles
        // isCardSelected[2].
        int cardValue = int.Parse(obj.name);
        if(isCardSelected[cardValue-1])
        {
            isCardSelected[cardValue-1] = false;
        }else if(!isCardSelected[cardValue-1])
        {
            isCardSelected[cardValue-1] = true;
        }
    }
    public void sortButtonClicked()
    {
        int[] cardNumbers = new int[6];
        for (int i = 0; i < player1CardsData.Length; i++)
        {
            // Every sprite name must parse as an int. After the ascending sort, a card named n is
            // looked up at allCards[n - 1]. For example, cards named 12, 3 and 40 are shown as 3,
            // 12, 40.
            cardNumbers[i] = int.Parse(player1CardsData[i].sprite.name);
        }
        Array.Sort(cardNumbers);
        for (int i = 0; i < cardNumbers.Length; i++)
        {
            player1CardsData[i].sprite = allCards[cardNumbers[i] - 1];
        }
    }
    public void GOButtonClicked()
    {

    }
}
