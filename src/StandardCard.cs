/// <summary>
/// One playing card. CardNumber runs 1 (TWO) to 13 (ACE), as TeenPattiRules reads it; the printed
/// joker's PRINTED rank gives 14. StandardCardID is the rank name then the suit name, the form the
/// server sends and CardSprites.Card.CardId uses ("ACESPADE"); a joker adds "JOKER"
/// ("ACESPADEJOKER"), like JokerCard.CardId.
/// </summary>
[System.Serializable]
public class StandardCard
{
    public SUIT suit;
    public CARDRANK rank;
    public bool isJoker;

    public StandardCard(SUIT suit, CARDRANK rank, bool isJoker)
    {
        this.suit = suit;
        this.rank = rank;
        this.isJoker = isJoker;
    }

    public SUIT Suit
    {
        get { return suit; }
    }

    public int CardNumber
    {
        get { return (int)rank + 1; }
    }

    public string StandardCardID
    {
        get { return rank.ToString() + suit.ToString() + (isJoker ? "JOKER" : string.Empty); }
    }

    /// <summary>
    /// Same suit, rank and joker flag.
    /// </summary>
    public bool EqualOtherCard(StandardCard other)
    {
        return other != null && other.StandardCardID == StandardCardID;
    }
}
