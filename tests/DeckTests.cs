/*
 * Checks the deck builders for card counts, jokers and name parsing, then Deck<T>'s draw and
 * refill rules, then the sorting Deck's sort, merge sort, bisect search and shuffle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

// R2: DeckFactory's builders, Deck<T> and the sorting Deck of Deck.cs.
public class DeckTests
{
    static List<string> Ids(IDeck<StandardCard> deck) => deck.GetDeck.Select(c => c.StandardCardID).ToList();

    [Fact]
    public void WithoutJokerHoldsEachSuitAndRankOnce()
    {
        var ids = Ids(DeckFactory.BuildStandardDeckWithoutJoker());
        // 52 distinct ids means no duplicates and no missing card.
        Assert.Equal(52, ids.Distinct().Count());
        Assert.DoesNotContain(ids, id => id.Contains("JOKER") || id.Contains("PRINTED"));
    }

    [Fact]
    public void StandardDeckAddsOnePrintedJoker()
    {
        var cards = DeckFactory.BuildStandardDeck().GetDeck;
        // 53 is the 52 suit cards plus one joker with the JOKER suit and PRINTED rank.
        Assert.Equal(53, cards.Count);
        var joker = Assert.Single(cards, c => c.StandardCardID.Contains("JOKER"));
        Assert.Equal((SUIT.JOKER, CARDRANK.PRINTED), (joker.Suit, joker.rank));
    }

    [Fact]
    public void ClientSideDeckIsThirteenRanksOfOneSuit()
    {
        var cards = DeckFactory.BuildStandardDeckToClientSide().GetDeck;
        Assert.Equal(Enumerable.Range(1, 13), cards.Select(c => c.CardNumber));
        Assert.Single(cards.Select(c => c.Suit).Distinct());
    }

    [Fact]
    public void ByNameKeepsOrderAndJokerFlag()
    {
        var names = new List<string> { "ACESPADE", "TENHEARTJOKER", "TWOCLUB" };
        // A JOKER suffix in a name is kept in the built card's id.
        Assert.Equal(names, Ids(DeckFactory.BuildStandardDeckbyName(names)));
    }

    [Fact]
    public void ByNameGroupSkipsBlankAndPcThenCallsHandler()
    {
        int calls = 0;
        var deck = DeckFactory.BuildStandardDeckbyNameGroup(new List<string> { "BLANK", "KINGDIAMOND", "PC1", "THREESPADEJOKER" }, () => calls++);
        // BLANK and PC1 are dropped and the handler runs once for the whole group.
        Assert.Equal(new[] { "KINGDIAMOND", "THREESPADEJOKER" }, Ids(deck));
        Assert.Equal(1, calls);
    }

    [Fact]
    public void DrawTakesFromTheTopInOrder()
    {
        var deck = new Deck<int>(new[] { 1, 2, 3, 4 });
        Assert.Equal(new[] { 1, 2 }, deck.Draw(2).ToList());
        Assert.Equal(3, deck.DrawCard());
        Assert.False(deck.IsEmpty);
        deck.DrawCard();
        Assert.True(deck.IsEmpty);
    }

    [Fact]
    public void DrawingMoreThanRemainsFails()
    {
        var deck = new Deck<int>(new[] { 1, 2 });
        var ex = Assert.Throws<Exception>(() => deck.Draw(3).ToList());
        Assert.StartsWith("Not Enough Cards", ex.Message);
    }

    [Fact]
    public void ShuffleRefillsDrawnCards()
    {
        var deck = DeckFactory.BuildStandardDeckWithoutJoker();
        // ToList makes sure all 52 drawn cards are enumerated before Shuffle.
        deck.Draw(52).ToList();
        deck.Shuffle();
        // After drawing the whole deck, Shuffle refills it with the same 52 ids.
        Assert.Equal(Ids(deck).OrderBy(x => x), deck.Draw(52).Select(c => c.StandardCardID).OrderBy(x => x));
    }

    static string Order(Deck d) => string.Join(" ", d.cards.Select(c => c.suit + "." + c.rank));

    [Fact]
    public void SortRestoresSuitThenRankOrder()
    {
        var deck = new Deck(new Deck().getReverseCards());
        deck.sort();
        // A new Deck is the reference for suit-then-rank order.
        Assert.Equal(Order(new Deck()), Order(deck));
    }

    [Fact]
    public void MergeSortSortsReversedDeck()
    {
        Assert.Equal(Order(new Deck()), Order(new Deck(new Deck().getReverseCards()).mergeSort()));
    }

    [Fact]
    public void FindBisectFindsIndexOrMinusOne()
    {
        var deck = new Deck();
        // Two suits of 13 come before suit 2, then four ranks before rank 5: 2×13+4 = 30. The
        // subdeck searched over 0 to 25 ends before index 30, so the search gives -1.
        Assert.Equal(2 * 13 + 4, deck.findBisect(new WellevoSort(2, 5), 0, 51));
        Assert.Equal(-1, deck.subdeck(0, 25).findBisect(new WellevoSort(2, 5), 0, 25));
    }

    [Fact]
    public void ShuffleKeepsAll52()
    {
        var deck = new Deck();
        deck.shuffle();
        // Every card of a fresh deck is still found after shuffling.
        Assert.All(new Deck().cards, c => Assert.NotEqual(-1, deck.findCard(c)));
    }
}
