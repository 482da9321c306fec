/*
 * Editor test harness: each ContextMenu entry runs one check against the rules, utility, deck or
 * sorting code, reading input from inspector fields and writing results to public string fields or
 * the Unity log. The card checks share the cardsa list and rebuild every card before handing it
 * on, so they can run in any order. Create builds an HMAC-SHA1 token from the current Unix time,
 * and GetIndex maps a value onto an ascending list of thresholds compared with bootamount.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
using System.Security.Cryptography;
using System.Text;

public class DummyTest : MonoBehaviour
{
    public TeenPattiRules tpr;
    public CardSprites cardsprite;
    public List<TeenPattiPlayer> testplayers;
    public string sec, dec;
    public List<StandardCard> cardsa;
    public string decimaltext;
    public string ouputtext;
    public string ouputtext2;
WellevoSort[] sortableCards;
    public string bettextinput = "10000";
    public string outbettext = string.Empty;
    public List<float> inputvalues;
    public float inputval;
    public float bootamount=1000f;
    public string playername="Alex Sample ";
    public string firstname;
    [ContextMenu("CreateCards")]
    private void CreateDeck()
    {

        // The deck is shuffled by its own Shuffle and then again by TeenPattiUtils once copied
        // into a plain list.
        IDeck<StandardCard> standardCards = DeckFactory.BuildStandardDeckWithoutJoker();
        standardCards.Shuffle();


        List<StandardCard> cardslist = new List<StandardCard>();
        for (int i = 0; i < standardCards.GetDeck.Count; i++)
        {
            cardslist.Add(standardCards.GetDeck[i]);
        }
        TeenPattiUtils.Shuffle(cardslist);
        cardslist.ForEach(x =>
        {
        });

        foreach (var item in testplayers)
        {
            // Hands are cleared first, so running the menu item again replaces each player's cards
            // instead of adding to them.
            item.player_cards.Clear();
            for (int i = 0; i < 3; i++)
            {
                item.player_cards.Add(cardslist[i]);
                cardslist.RemoveAt(i);
            }
        }
    }
    public void CreateSecurity()
    {

    }
    [ContextMenu("BetAmountCheck")]
    void BetAmountCheck()
    {
        // decimal.Parse uses the current culture and throws on text that is not a number, such as
        // an empty field.
        outbettext = TeenPattiUtils.BetAmountSet(decimal.Parse(bettextinput));
    }

    [ContextMenu("AK47")]
    void AKFourSeven()
    {

        for (int i = 0; i < cardsa.Count; i++)
        {
            // Each card is rebuilt from its suit and rank with false as the third argument, so the
            // rules receive new instances built the same way.
            cardsa[i] = new StandardCard(cardsa[i].suit, cardsa[i].rank, false);
        }
        Debug.Log("Cards Countttttttt  " + cardsa.Count);
        tpr.OnTestMyCards_AK47(cardsa);
    }

    [ContextMenu("SimpleCheckWinner")]
    void CheckSimpleWinner()
    {
        // Only players with a non-empty uniqueid count as seated; at least two are needed or the
        // indexing below throws.
        var seatedPlayers = testplayers.Where(x => x.playerdata.uniqueid.Length > 0).ToList();
        tpr.players = seatedPlayers;
        var winner = tpr.OnTestCards(seatedPlayers[0].playerdata.uniqueid, seatedPlayers[1].playerdata.uniqueid);
        Debug.Log("First Winner ID " + winner);
        var previousWinner = winner;
        // previousWinner carries the current best hand and is compared with every player from i
        // onward, so with three seated players the loops make 3+2+1 = 6 comparisons, including
        // players against themselves.
        for (int i = 0; i < seatedPlayers.Count; i++)
        {
            for (int j = i; j < seatedPlayers.Count; j++)
            {

                winner = tpr.OnTestCards(previousWinner, seatedPlayers[j].playerdata.uniqueid);
                Debug.Log("Winner ID " + winner + "  tmp  " + previousWinner);
                if (previousWinner != winner)
                {
                    previousWinner = winner;
                }
            }
        }
    }
    public string Create(string userId, string sharedSecret)
    {
        // Whole seconds since the Unix epoch in UTC; the int cast drops the fraction.
        int utcInSeconds = (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
        HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(sharedSecret));
        // The signed message is "seconds:userId" keyed by the UTF-8 secret; a SHA-1 digest is 20
        // bytes, so the token is the seconds, a colon and 40 hex characters, which a verifier can
        // recompute with the same secret.
        byte[] hash = hmac.ComputeHash(Encoding.UTF8.GetBytes(utcInSeconds + ":" + userId));
        return utcInSeconds + ":" + toHexString(hash);
    }
    private string toHexString(byte[] bytes)
    {
        // BitConverter yields pairs like "0A-FF"; dashes are removed and letters lowered, giving
        // "0aff".
        return BitConverter.ToString(bytes).Replace("-", string.Empty).ToLowerInvariant();
    }
    [ContextMenu("SecurityA")]
    public void CheckSecurity()
    {
        sec = Create("bob", "YOUR_SHARED_SECRET");
    }
    [ContextMenu("SimpleConverter")]
    void CheckSimpleConverter()
    {
        ouputtext = TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(decimaltext));

        ouputtext2 = TeenPattiUtils.ConvertToKLCrOneDeccimal(decimaltext);

        Debug.Log("ouputtext2 " + ouputtext2);
    }
    [ContextMenu("HighCardReplace")]
    void CheckHighCardReplace()
    {
        for (int i = 0; i < cardsa.Count; i++)
        {
            cardsa[i] = new StandardCard(cardsa[i].suit, cardsa[i].rank, false);
        }
        tpr.HighJokerCardReplacement(cardsa, false);
    }
    [ContextMenu("LowCardReplace")]
    void CheckLowCardReplace()
    {
        for (int i = 0; i < cardsa.Count; i++)
        {
            cardsa[i] = new StandardCard(cardsa[i].suit, cardsa[i].rank, false);
        }
        tpr.HighJokerCardReplacement(cardsa, true);
    }

    [ContextMenu("CheckHighCard")]
    void CheckHighCard()
    {
        sortableCards = new WellevoSort[cardsa.Count];
        for (int i = 0; i < cardsa.Count; i++)
        {

            cardsa[i] = new StandardCard(cardsa[i].suit, cardsa[i].rank, false);
            sortableCards[i] = new WellevoSort(cardsa[i]);
        }
        Deck deck = new Deck(sortableCards);
        deck = deck.mergeSort();
        deck.cards = deck.getReverseCards();
        deck.print();
    }
    [ContextMenu("GetLimit")]
    private void GetLimit()
    {
        GetIndex(inputval, inputvalues);
    }
    [ContextMenu("ParseName")]
    private void ParseName()
    {
        TeenPattiUtils.ParseName(playername);
        firstname = TeenPattiUtils.FirstName;
    }
    void Test250()
    {
       
    }
    /// <summary>
    /// Finds the bracket i with decimalvalues[i] &lt;= value &lt; decimalvalues[i+1], or the last
    /// index once the value reaches the last entry. With [100, 500, 1000] and bootamount 1000, 600
    /// picks 500 and logs a switch, 1200 picks 1000 and returns silently, and 50 or a list of fewer
    /// than two entries logs "Out Of Game".
    /// </summary>
    private void GetIndex(float inputvalue, List<float> decimalvalues)
    {

        int bestindex = -1;
        for (int i = 0; i < decimalvalues.Count - 1; i++)
        {

            if (inputvalue >= decimalvalues[decimalvalues.Count - 1])
            {
                bestindex = decimalvalues.Count - 1;
            }

            if (inputvalue >= decimalvalues[i] && inputval < decimalvalues[i + 1])
            {
                bestindex = i;
            }


        }
        if (bestindex < 0)
        {
            Debug.Log("Out Of Game ");
        }
        else
        {

            if (decimalvalues[bestindex] >= bootamount)
            {
                return;
            }
            Debug.Log("Current Index  Switch >>>>>>>>>>>> " + decimalvalues[bestindex]);
        }

    }
}
