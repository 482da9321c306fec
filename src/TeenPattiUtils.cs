using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lobby helpers: money text, card names, sprites, downloads and the login token.
/// Money text follows the classic table's AddCommasOrConvertToLAndCr1 (GamePlayController,
/// Table666Script): under 10 lakh the amount is grouped by thousands ("10,000"), from there it is
/// shown in lakhs ("25L", "12.35L"), from a crore in crores ("5Cr"), and from a lakh crore in lakh
/// crores ("1L Cr", above 99,999 crore), a half rounded up to two places.
/// </summary>
public static class TeenPattiUtils
{
    private const decimal lakh = 100000m;
    private const decimal crore = 10000000m;

    public static string FirstName { get; private set; }

    public static string AddCommasOrConvertToLAndCr(decimal value)
    {
        if (value < 10 * lakh)
            return value.ToString("#,0", CultureInfo.InvariantCulture);
        return convertToLacsAndCrores(value);
    }

    /// <summary>
    /// Under 10 lakh the plain digits, above as AddCommasOrConvertToLAndCr.
    /// </summary>
    public static string convertToLacsAndCrores(decimal value)
    {
        return value < 10 * lakh ? value.ToString("0", CultureInfo.InvariantCulture) : LacsAndCrores(value);
    }

    /// <summary>
    /// The chaal amount on a seat: plain digits under a lakh, lakhs from there ("2.5L"), then
    /// crores, like GamePlayController.AddCommasOrConvertToLAndCrChaal.
    /// </summary>
    public static string RuntimeChaalConversion(decimal value)
    {
        return value < lakh ? value.ToString("0", CultureInfo.InvariantCulture) : LacsAndCrores(value);
    }

    public static string BetAmountSet(decimal value)
    {
        return ConvertToKLCrOneDeccimal(decimal.Round(value).ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Short text with at most one decimal, cut not rounded: "950", "1.5K", "10K", "2.5L", "2Cr".
    /// </summary>
    public static string ConvertToKLCrOneDeccimal(string amount)
    {
        decimal value = decimal.Parse(amount, CultureInfo.InvariantCulture);
        if (value < 1000)
            return value.ToString("0.#", CultureInfo.InvariantCulture);
        if (value < lakh)
            return OneDecimal(value / 1000) + "K";
        if (value < crore)
            return OneDecimal(value / lakh) + "L";
        return OneDecimal(value / crore) + "Cr";
    }

    /// <summary>
    /// A shop price as the footer shows it after "Rs:- ": grouped by thousands ("25,000").
    /// </summary>
    public static string FooterConversion(string price)
    {
        return decimal.Parse(price, CultureInfo.InvariantCulture).ToString("#,0.##", CultureInfo.InvariantCulture);
    }

    private static string LacsAndCrores(decimal value)
    {
        if (value < crore)
            return TwoDecimals(value / lakh) + "L";
        decimal crores = decimal.Round(value / crore, 2, MidpointRounding.AwayFromZero);
        if (crores > 99999)
            return TwoDecimals(crores / lakh) + "L Cr";
        return TwoDecimals(crores) + "Cr";
    }

    private static string TwoDecimals(decimal value)
    {
        return decimal.Round(value, 2, MidpointRounding.AwayFromZero).ToString("0.##", CultureInfo.InvariantCulture);
    }

    private static string OneDecimal(decimal value)
    {
        return (decimal.Truncate(value * 10) / 10).ToString("0.#", CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Card names are StandardCardID's form: the CARDRANK name, the SUIT name, and "JOKER" for a
    /// joker ("TENHEART", "ACESPADEJOKER"). The server sends a hand as names joined by commas.
    /// </summary>
    public static List<string> getCards(string cards)
    {
        return cards.Split(',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
    }

    public static CARDRANK getCardRankByName(string name)
    {
        foreach (CARDRANK rank in Enum.GetValues(typeof(CARDRANK)))
        {
            if (name.StartsWith(rank.ToString(), StringComparison.Ordinal))
                return rank;
        }
        throw new FormatException("No card rank in " + name);
    }

    public static SUIT getCardSuitByName(string name)
    {
        string rest = name.Substring(getCardRankByName(name).ToString().Length);
        foreach (SUIT suit in Enum.GetValues(typeof(SUIT)))
        {
            if (rest.StartsWith(suit.ToString(), StringComparison.Ordinal))
                return suit;
        }
        throw new FormatException("No card suit in " + name);
    }

    public static List<T> Clone<T>(this List<T> list)
    {
        return new List<T>(list);
    }

    /// <summary>
    /// Shuffles the list in place (Fisher-Yates).
    /// </summary>
    public static void Shuffle(List<StandardCard> cards)
    {
        for (int i = cards.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            StandardCard swap = cards[i];
            cards[i] = cards[j];
            cards[j] = swap;
        }
    }

    /// <summary>
    /// The card's face from the sprite set: the printed joker (JOKER suit), a suit's joker face
    /// when isjoker, else the plain face. Null when the set has no such card.
    /// </summary>
    public static Sprite GetSpriteLinq(StandardCard card, CardSprites sprites, bool isjoker)
    {
        if (card.Suit == SUIT.JOKER)
            return sprites.jokercard != null ? sprites.jokercard.cardsprite : null;
        IEnumerable<Card> faces = isjoker
            ? (card.Suit == SUIT.SPADE ? sprites.spadejokers : card.Suit == SUIT.HEART ? sprites.heartjokers : card.Suit == SUIT.CLUB ? sprites.clubjokers : sprites.diamondjokers)
            : (card.Suit == SUIT.SPADE ? sprites.spadecard : card.Suit == SUIT.HEART ? sprites.heartcard : card.Suit == SUIT.CLUB ? sprites.clubcard : sprites.diamondcard);
        Card face = faces == null ? null : faces.FirstOrDefault(x => x.cardrank == card.rank);
        return face != null ? face.cardsprite : null;
    }

    /// <summary>
    /// Keeps the first word of a name in FirstName ("Alex Sample" gives "Alex").
    /// </summary>
    public static void ParseName(string name)
    {
        FirstName = name.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;
    }

    private static readonly byte[] tokenkey = SHA256.HashData(Encoding.UTF8.GetBytes("TeenPattiUtils.Token"));

    /// <summary>
    /// AES token: a fresh IV then the cipher text, in base64. Decrypt gives the text back, or an
    /// empty string for a token it cannot read.
    /// </summary>
    public static string Encrypt(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = tokenkey;
            byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV);
            return Convert.ToBase64String(aes.IV.Concat(cipher).ToArray());
        }
    }

    public static string Decrypt(string token)
    {
        try
        {
            byte[] data = Convert.FromBase64String(token);
            using (Aes aes = Aes.Create())
            {
                aes.Key = tokenkey;
                return Encoding.UTF8.GetString(aes.DecryptCbc(data.Skip(16).ToArray(), data.Take(16).ToArray()));
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }

    /// <summary>
    /// Downloads a picture; the handler gets the texture, or null when the download failed.
    /// </summary>
    public static IEnumerator DownloadData(string url, Action<Texture> handler)
    {
        WWW www = new WWW(url);
        yield return www;
        EventSender.SendEvent(handler, string.IsNullOrEmpty(www.error) ? (Texture)www.texture : null);
    }

    public static IEnumerator DownloadImage(string url, Action<Texture> handler)
    {
        return DownloadData(url, handler);
    }

    /// <summary>
    /// Downloads text; the handler gets it, or null when the download failed.
    /// </summary>
    public static IEnumerator DownloadDataText(string url, Action<string> handler)
    {
        WWW www = new WWW(url);
        yield return www;
        EventSender.SendEvent(handler, string.IsNullOrEmpty(www.error) ? www.text : null);
    }

    /// <summary>
    /// Adds each child's Image of parent to list, skipping those already listed.
    /// </summary>
    public static void BuildTransformList(GameObject parent, List<Image> list)
    {
        foreach (Transform child in parent.transform)
        {
            Image image = child.GetComponent<Image>();
            if (image != null && !list.Contains(image))
                list.Add(image);
        }
    }
}
