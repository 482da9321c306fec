/*
 * Checks the lobby's hand ranking, its variant comparisons, wild-card replacement and the sign-in
 * token against fixed hands written as rank-then-suit codes. Each test first seats hands on the
 * shared rules component through Seat, which must run before any OnTest call because it sets both
 * players and totalPlayersPlaying. The test then calls a test entry point with player ids "0", "1"
 * and so on, and asserts the winner id, the category name or the result fields. xUnit builds a new
 * class instance for each test, so every test starts with a fresh rules component.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

// R1: the lobby's hand ranking (TeenPattiRules) on real hands, written "AS TH 2D"
// (rank 23456789TJQKA, suit SHCD); and the lobby's sign-in token (TeenPattiServer.Create).
public class TeenPattiRulesTests
{
    readonly TeenPattiRules rules;

    public TeenPattiRulesTests()
    {
        EngineHost.Reset();
        rules = new GameObject("rules").AddComponent<TeenPattiRules>();
    }

    static List<StandardCard> Hand(string cards)
    {
        // Each token is a rank character then a suit character, and IndexOf gives the enum
        // ordinal, so "TH" becomes rank 8 and suit 1; an unknown character yields -1 cast into the
        // enum with no exception, and a double space makes an empty token whose c[1] throws.
        return cards.Split(' ').Select(c => new StandardCard((SUIT)"SHCD".IndexOf(c[1]), (CARDRANK)"23456789TJQKA".IndexOf(c[0]), false)).ToList();
    }

    static string Text(List<StandardCard> cards)
    {
        // This is the inverse of Hand and keeps the dealt order, so assertions can compare whole
        // hands as strings.
        return string.Join(" ", cards.Select(c => "23456789TJQKA"[(int)c.rank] + "" + "SHCD"[(int)c.Suit]));
    }

    // The hands as the table's players "0", "1", …
    List<TeenPattiPlayer> Seat(params string[] hands)
    {
        rules.totalPlayersPlaying = hands.Length;
        return rules.players = hands.Select((h, i) =>
        {
            var seat = new GameObject("seat" + i);
            // The seat is made inactive before the component is added, so Unity defers the
            // player's Awake and OnEnable.
            seat.SetActive(false);
            var player = seat.AddComponent<TeenPattiPlayer>();
            // The seat index as a string is the id that the OnTest methods take and return.
            player.playerdata = new TPPlayerData { uniqueid = "" + i };
            player.player_cards = Hand(h);
            return player;
        }).ToList();
    }

    [Fact]
    public void EachCategoryBeatsTheNextWhateverTheCards()
    {
        // Best first; each hand's cards are higher than the one above it.
        var hands = new[] { ("2S 2H 2D", "TRIO"), ("2H 3H 4H", "STRAIGHTRUN"), ("QS KH AD", "NORMALRUN"),
            ("2C 4C 7C", "COLOR"), ("AS AH KD", "PAIR"), ("AS KH JD", "HIGHCARD") };
        for (int i = 0; i < hands.Length; i++)
        {
            // The category label is checked for each hand alone, and then each adjacent pair is
            // checked in both seatings, so the winner has to follow the category and not the seat
            // order.
            Seat(hands[i].Item1);
            Assert.Equal(hands[i].Item2, rules.OnTestMyCards("0"));
            // The last hand has no next hand to compare against.
            if (i == hands.Length - 1) break;
            Seat(hands[i].Item1, hands[i + 1].Item1);
            Assert.Equal("0", rules.OnTestCards("0", "1"));
            Seat(hands[i + 1].Item1, hands[i].Item1);
            Assert.Equal("1", rules.OnTestCards("0", "1"));
        }
    }

    [Fact]
    public void AceRunsBothWaysAndA23IsTheTopRun()
    {
        // A-2-3 counts as a run but K-A-2 does not wrap, and A-2-3 beats Q-K-A.
        Seat("AS 2H 3D");
        Assert.Equal("NORMALRUN", rules.OnTestMyCards("0"));
        Seat("KS AH 2D");
        Assert.Equal("HIGHCARD", rules.OnTestMyCards("0"));
        Seat("QS KH AD", "AC 2S 3H");
        Assert.Equal("1", rules.OnTestCards("0", "1"));
        Seat("JS QH KD", "QC KS AH");
        Assert.Equal("1", rules.OnTestCards("0", "1"));
    }

    [Fact]
    public void MuflisLowestWinsAnd999HighestTotalWinsTiesToTheSecond()
    {
        // In Muflis the lower hand wins, so a plain 5-7-9 beats a pair of queens from either seat.
        Seat("5S 7H 9D", "QS QH 2D");
        Assert.Equal("0", rules.OnTestCardsMuflis("0", "1"));
        Seat("QS QH 2D", "5S 7H 9D");
        Assert.Equal("1", rules.OnTestCardsMuflis("0", "1"));
        Seat("9S 9H 8D", "KS QH AD");
        Assert.Equal("0", rules.OnTestCards999("0", "1"));
        Seat("KS QH AD", "9S 9H 8D");
        Assert.Equal("1", rules.OnTestCards999("0", "1"));
        // K-5-2 against Q-5-2 is expected to go to the second seat.
        Seat("KS 5H 2D", "QS 5D 2C");
        Assert.Equal("1", rules.OnTestCards999("0", "1"));
    }

    [Fact]
    public void InOutFindsTheBestOfThreeThroughTheTieBreaks()
    {
        // Two colours tied on the top card; the middle card decides.
        var players = Seat("3S 3H 2D", "2H 9H 5H", "6C 3C 9C");
        // The result is an index into the players list: both colours top at 9 and the middle card
        // 6 beats 5, so the clubs win at index 2, then at index 1 after reseating.
        Assert.Equal(2, rules.OnTestINOUTCards(players));
        players = Seat("2H 9H 5H", "6C 3C 9C", "3S 3H 2D");
        Assert.Equal(1, rules.OnTestINOUTCards(players));
    }

    [Theory]
    [InlineData("5S 6S KD", false, 2, SUIT.SPADE, CARDRANK.SEVEN)]   // the high card makes a pure sequence
    [InlineData("4S JH 4D", false, 1, SUIT.HEART, CARDRANK.FOUR)]    // … or a trail
    [InlineData("2C 2H 3H", true, 0, SUIT.HEART, CARDRANK.ACE)]      // the low card makes A-2-3
    [InlineData("KS AH AD", false, 2, SUIT.HEART, CARDRANK.QUEEN)]   // under a king and an ace: Q-K-A
    [InlineData("KS AH 2D", true, 2, SUIT.SPADE, CARDRANK.QUEEN)]
    public void JokerTakesTheBestValue(string hand, bool low, int position, SUIT suit, CARDRANK rank)
    {
        rules.HighJokerCardReplacement(Hand(hand), low);
        // The results are read from fields, and position is the index of the replaced card within
        // the hand.
        Assert.Equal((position, suit, rank), (rules.replaceposition, rules.currentsuit, rules.cardrank));
    }

    [Theory]
    [InlineData("AS KH 4D", "AC AD AH")]
    [InlineData("7S KH 9D", "9S 9H 9D")]
    [InlineData("5S 4H 5D", "5S 5H 5D")]
    [InlineData("2S 5H 9D", "2S 5H 9D")]
    [InlineData("9S 4H TS", "9S JS TS")]   // the suited pair's suit, wherever the wild card was dealt
    [InlineData("7H 6S 8S", "7S 6S 8S")]
    [InlineData("2S 4H 3S", "2S AS 3S")]
    public void AK47CardsBecomeTheBestHand(string hand, string best)
    {
        rules.OnTestMyCards_AK47(Hand(hand));
        Assert.Equal(best, Text(rules.outputards));
    }

    [Fact]
    public void SignInTokenIsTimeAndHmacOfTimeAndUser()
    {
        string token = new GameObject("server").AddComponent<TeenPattiServer>().Create("ravigtpkumar", "secret");
        string ts = token.Split(':')[0];
        // Now is read after Create, so a fresh token falls in the window from five seconds before
        // up to now.
        Assert.InRange(long.Parse(ts), DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 5, DateTimeOffset.UtcNow.ToUnixTimeSeconds());
        var mac = new HMACSHA1(Encoding.UTF8.GetBytes("secret")).ComputeHash(Encoding.UTF8.GetBytes(ts + ":ravigtpkumar"));
        // Convert.ToHexString returns uppercase, so the expected value is lowered to match the
        // token's lowercase hex.
        Assert.Equal(ts + ":" + Convert.ToHexString(mac).ToLowerInvariant(), token);
    }
}
