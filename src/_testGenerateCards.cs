/*
 * Deals random cards onto every child slot of each player panel, setting the child's Image sprite
 * and CardInfo fields. Start copies the inspector list into a pool of undealt cards. Each
 * OnGenerateCards call returns the previous deal to that pool and deals again without replacement.
 * It then calls resetWinCondition on the _compareCards component on the same object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _testGenerateCards : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static _testGenerateCards instance;
    public GameObject[] PanelPlayer;
    public List<_CardData> cardDataList;
    /// <summary>
    /// Pool of undealt cards; if it runs empty mid-deal, Range(0, 0) returns 0 and indexing the
    /// empty list throws.
    /// </summary>
    List<_CardData> cardDataListTemp;
    List<_CardData> cardDataListUsed;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        cardDataListTemp = new List<_CardData>();
        cardDataListUsed = new List<_CardData>();
        for (int x = 0; x < cardDataList.Count; x++)
        {
            cardDataListTemp.Add(cardDataList[x]);
        }
    }

    /// <summary>
    /// Builds a new list, so callers can add or remove entries without changing cardDataList.
    /// </summary>
    public List<_CardData> getListOfCards()
    {
        List<_CardData> tempCardData = new List<_CardData>();
        for (int x =0;x< cardDataList.Count; x++)
        {
            tempCardData.Add(cardDataList[x]);
        }
        return tempCardData;
    }
    public void OnGenerateCards()
    {
        // Restores every card dealt last time, so each deal draws from the whole pool.
        addUsedCardsBack();
        for (int i = 0; i < PanelPlayer.Length; i++)
        {
            for (int j = 0; j < PanelPlayer[i].transform.childCount; j++)
            {
                int rnd = UnityEngine.Random.Range(0, cardDataListTemp.Count);
                PanelPlayer[i].transform.GetChild(j).GetComponent<Image>().sprite = cardDataListTemp[rnd].cardImage;
                PanelPlayer[i].transform.GetChild(j).GetComponent<CardInfo>().name = cardDataListTemp[rnd].name;
                PanelPlayer[i].transform.GetChild(j).GetComponent<CardInfo>().value = cardDataListTemp[rnd].value;
                PanelPlayer[i].transform.GetChild(j).GetComponent<CardInfo>().currentSuit = cardDataListTemp[rnd].cardSuit;
                cardDataListUsed.Add(cardDataListTemp[rnd]);
                // Taking the drawn card out of the pool keeps it from being dealt twice in one
                // deal.
                cardDataListTemp.Remove(cardDataListTemp[rnd]);
            }
        }
        this.GetComponent<_compareCards>().resetWinCondition();
    }

    void addUsedCardsBack()
    {
        for(int i = 0; i < cardDataListUsed.Count; i++)
        {
            cardDataListTemp.Add(cardDataListUsed[i]);
        }
        cardDataListUsed.Clear();
    }

    /// <summary>
    /// Reads the inspector list directly; i must be between 0 and Count - 1.
    /// </summary>
    public _CardData getData(int i)
    {
        return cardDataList[i];
    }
}
