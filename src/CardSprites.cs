/*
 * A ScriptableObject asset that holds the card art: one Card list per suit, a single joker card,
 * one JokerCard list per suit, and joker sprite pairs keyed by code.
 */
using System.Collections.Generic;
using UnityEngine;

public class CardSprites  : ScriptableObject {
    public List<Card> clubcard;
    public List<Card> heartcard;
    public List<Card> diamondcard;
    public List<Card> spadecard;

    public Card jokercard;

    public List<JokerCard> spadejokers;
    public List<JokerCard> clubjokers;
    public List<JokerCard> heartjokers;
    public List<JokerCard> diamondjokers;

    public List<CardCodeSprite> codesprites;
}
[System.Serializable]
public class CardCodeSprite {
    public string code;
    public Sprite jokersprite;
    public Sprite purejokersprite;
}
[System.Serializable]
public class JokerCard : Card {
    private const string jokercard = "JOKER";

    /// <summary>
    /// This hides Card.CardId with new instead of overriding it, so the JOKER suffix appears only
    /// when the object is read through a JokerCard reference.
    /// </summary>
    public new string CardId {
        get {
            return cardrank.ToString() + cardsuit.ToString() + jokercard;
        }
    }
}
[System.Serializable]
public class Card {
    public CARDRANK cardrank;
    public SUIT cardsuit;
    public Sprite cardsprite;
    public string CardId {
        get {
            return cardrank.ToString() + cardsuit.ToString();
        }
    }
}
