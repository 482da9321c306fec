using UnityEngine;

/// <summary>
/// One card of the classic table's deck, filled in the Inspector (_testGenerateCards.cardDataList):
/// its name, its 1-based value within the suit (the ace is 1) and its picture.
/// </summary>
[System.Serializable]
public class _CardData
{
    public enum Suits
    {
        Clubs,
        Diamonds,
        Hearts,
        Spades
    }

    public string name;
    public int value;
    public Sprite cardImage;
    public Suits cardSuit;
}
