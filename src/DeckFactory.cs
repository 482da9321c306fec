/*
 * Builds card decks as lists of StandardCard wrapped in a Deck, either from the SUIT and CARDRANK
 * enum values or by parsing card name strings. The enum-based builders leave out the JOKER suit
 * and the PRINTED rank. BuildStandardDeck is the only one that adds a single printed joker.
 * getRandomIndex picks the suit at random for the single-suit builder.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using TEENPATTI;
using UnityEngine;

public class DeckFactory
{
    private static readonly RandomNumberGenerator rng = RandomNumberGenerator.Create();

    private static int getRandomIndex(int maxExclusive)
    {
        byte[] buffer = new byte[4];
        uint range = (uint)maxExclusive;
        // Largest multiple of range that fits in a uint; draws at or above it are redrawn so the
        // modulo below gives every index equal odds. For range 3, uint.MaxValue is divisible by 3,
        // so limit equals uint.MaxValue and only that one value is redrawn. A maxExclusive of zero
        // throws DivideByZeroException here.
        uint limit = uint.MaxValue - (uint.MaxValue % range);
        uint value;
        do
        {
            rng.GetBytes(buffer);
            value = BitConverter.ToUInt32(buffer, 0);
        } while (value >= limit);
        return (int)(value % range);
    }

    public static IDeck<StandardCard> BuildStandardDeckWithoutJoker()
    {
        List<StandardCard> list = new List<StandardCard>();
        foreach (object suitValue in Enum.GetValues(typeof(SUIT)))
        {
            SUIT suit = (SUIT)suitValue;
            foreach (object rankValue in Enum.GetValues(typeof(CARDRANK)))
            {
                CARDRANK rank = (CARDRANK)rankValue;
                // Skipping the joker suit and the printed rank leaves the plain cross product of
                // the other suits and ranks.
                if (suit != SUIT.JOKER && rank != CARDRANK.PRINTED)
                {
                    list.Add(new StandardCard(suit, rank, false));
                }
            }
        }
        return new Deck<StandardCard>(new Shuffler(), list);
    }


    public static IDeck<StandardCard> BuildStandardDeck()
    {
        List<StandardCard> list = new List<StandardCard>();
        foreach (object suitValue in Enum.GetValues(typeof(SUIT)))
        {
            SUIT suit = (SUIT)suitValue;
            foreach (object rankValue in Enum.GetValues(typeof(CARDRANK)))
            {
                CARDRANK rank = (CARDRANK)rankValue;
                if (suit != SUIT.JOKER && rank != CARDRANK.PRINTED)
                {
                    list.Add(new StandardCard(suit, rank, false));
                }
            }
            // Enum.GetValues lists suits in ascending value order, so on reaching JOKER one
            // printed joker is added and the loop stops. Suits valued above JOKER are never added.
            if (suit == SUIT.JOKER)
            {
                list.Add(new StandardCard(suit, CARDRANK.PRINTED, true));
                break;
            }
        }
        return new Deck<StandardCard>(new Shuffler(), list);
    }

    public static IDeck<StandardCard> BuildStandardDeckToClientSide()
    {
        List<StandardCard> list = new List<StandardCard>();
        Array values = Enum.GetValues(typeof(SUIT));
        // No suit filter is applied, so any SUIT value can be drawn here, JOKER included.
        var suit=(SUIT)values.GetValue(getRandomIndex(values.Length));        
        foreach (object rankValue in Enum.GetValues(typeof(CARDRANK)))
        {
            CARDRANK rank = (CARDRANK)rankValue;
            if (rank != CARDRANK.PRINTED)
            {
                list.Add(new StandardCard(suit, rank, false));
            }
        }
        
        return new Deck<StandardCard>(new Shuffler(), list);
    }

    public static IDeck<StandardCard> BuildStandardDeckbyName(List<string> cardids)
    {
        List<StandardCard> list = new List<StandardCard>();
        for (int i = 0; i < cardids.Count; i++)
        {
            CARDRANK rank= TeenPattiUtils.getCardRankByName(cardids[i]);
            SUIT suit = TeenPattiUtils.getCardSuitByName(cardids[i]);
            bool isJoker = false;
            // The joker flag comes only from a substring match on the id, separately from the
            // parsed rank and suit.
            if (cardids[i].Contains("JOKER"))
            {
                isJoker = true;
            }
            list.Add(new StandardCard(suit, rank, isJoker));
        }

        return new Deck<StandardCard>(new Shuffler(), list);
    }


    public static IDeck<StandardCard> BuildStandardDeckbyNameGroup(List<string> cardids, Action handler = null)
    {
        List<StandardCard> list = new List<StandardCard>();
        for (int i = 0; i < cardids.Count; i++)
        {
            // Ids containing BLANK or PC are dropped, so the deck can hold fewer cards than
            // cardids.
            if (cardids[i].Contains("BLANK") || cardids[i].Contains("PC"))
                continue;

            CARDRANK rank = TeenPattiUtils.getCardRankByName(cardids[i]);
            SUIT suit = TeenPattiUtils.getCardSuitByName(cardids[i]);
            bool isJoker = false;
            if (cardids[i].Contains("JOKER"))
            {
                isJoker = true;
            }
            list.Add(new StandardCard(suit, rank, isJoker));
        }
        if (handler != null)
        {
            EventSender.SendEvent(handler);
        }
        // Unlike the other builders, this Deck is given no Shuffler.
        return new Deck<StandardCard>(list);
    }
}
