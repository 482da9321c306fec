using UnityEngine;

/// <summary>
/// A card as Deck (Deck.cs) sorts it: suit 0-3 (SUIT order) and rank 1-13 (CardNumber order,
/// 1 = TWO, 13 = ACE). compareTo orders by suit, then rank, the order new Deck() builds.
/// </summary>
public class WellevoSort
{
    public int suit;
    public int rank;
    public StandardCard stcard;

    public WellevoSort(int suit, int rank)
    {
        this.suit = suit;
        this.rank = rank;
        stcard = new StandardCard((SUIT)suit, (CARDRANK)(rank - 1), false);
    }

    public WellevoSort(StandardCard card)
    {
        suit = (int)card.Suit;
        rank = card.CardNumber;
        stcard = card;
    }

    /// <summary>
    /// Negative when this card sorts before other, 0 when equal, positive after.
    /// </summary>
    public int compareTo(WellevoSort other)
    {
        if (suit != other.suit)
            return suit < other.suit ? -1 : 1;
        if (rank != other.rank)
            return rank < other.rank ? -1 : 1;
        return 0;
    }

    public override bool Equals(object obj)
    {
        WellevoSort other = obj as WellevoSort;
        return other != null && compareTo(other) == 0;
    }

    public void print()
    {
        Debug.Log(stcard.rank + " of " + stcard.suit);
    }
}
