/*
 * Shared enums for game modes, suits, hand ranks, pouch kinds and pot animation direction. The two
 * game-type enums do not share numbering: GAMETYPE fixes explicit values, while SERVERGAMETYPE
 * counts up from 0 in its own order, so a plain integer cast between them does not preserve the
 * name.
 */
using UnityEngine;

/// <summary>
/// The explicit values pin each mode to a fixed integer, so reordering members does not change
/// stored or serialized numbers.
/// </summary>
[System.Serializable]
public enum GAMETYPE
{
    PN200 = 0,
    PN500 = 1,
    PN250 = 2,
    NO_LIMIT_THOUSANDBOOT = 3,
    NO_LIMIT_TENTHOUSANDBOOT = 4,
    NO_LIMIT_ONELAKH = 5,
    NO_LIMIT_TWENTYFIVELAKH = 6,
    NO_LIMIT_TWOFIFTY = 7,
    NO_LIMIT_FIVETHOUSAND = 8,
    NO_LIMIT_FIFTYTHOUSAND = 9,
    NO_LIMIT_FIVELAKH = 10,
    NO_LIMIT_ONECRORE = 11,
    NO_LIMIT_TENLAKH = 12, 

    VARIATION_FIXED_THOUSAND = 13,
    VARIATION_FIXED_TENTHOUSAND = 14,
    VARIATION_NOLIMIT_FIVELAKH = 15,
    VARIATION_NOLIMIT_TWENTYFIVELAKH = 16,
    VARIATION_NOLIMIT_ONECRORE = 17,
    VARIATION_NO_LIMIT_FIVETHOUSAND = 18,
    VARIATION_NO_LIMIT_FIFTYTHOUSAND = 19,
    VARIATION_NO_LIMIT_FIVELAKH = 20,
    VARIATION_FIXED_TWOFIFTY = 21,
    VARIATION_FIXED_FIVETHOUSAND = 22,
    VARIATION_NO_LIMIT_TENLAKH =  23,

    VVIP = 24,
    PVT_THOUSAND = 25,
    PVT_TWOTHOUSAND = 26,
    PVT_SEVENFIVEHUNDRED = 27,
    PVT_FIVELAKH = 28
}

/// <summary>
/// Implicit numbering counts from 0. For example, VARIATION_FIXED_THOUSAND is 11 here but 13 in
/// GAMETYPE, while VVIP happens to be 24 in both. NONE comes last, at 29.
/// </summary>
[System.Serializable]
public enum SERVERGAMETYPE
{
    PNTWOHUNDRED,
    PNFIVEHUNDRED,
    NO_LIMIT_THOUSAND,
    NO_LIMIT_TENTHOUSAND,
    NO_LIMIT_ONELAKH,
    NO_LIMIT_TENLAKH,
    NO_LIMIT_FIVETHOUSAND,
    NO_LIMIT_FIFTYTHOUSAND,
    NO_LIMIT_FIVELAKH,
    NO_LIMIT_TWENTYFIVELAKH,
    NO_LIMIT_ONECRORE,

    VARIATION_FIXED_THOUSAND,
    VARIATION_NO_LIMIT_TENTHOUSAND,
    VARIATION_NOLIMIT_FIVELAKH,
    VARIATION_NOLIMIT_TWENTYFIVELAKH,
    VARIATION_NOLIMIT_ONECRORE,
    VARIATION_NO_LIMIT_FIVETHOUSAND,
    VARIATION_NO_LIMIT_FIFTYTHOUSAND,
    VARIATION_NO_LIMIT_FIVELAKH,
    VARIATION_FIXED_TWOFIFTY,
    VARIATION_FIXED_FIVETHOUSAND,
    VARIATION_NO_LIMIT_TENLAKH,

    VARIATION_BAJRANGI,
    VARIATION_KAALAJAADU,

    VVIP,
     
    PVT_THOUSAND,
    PVT_TWOTHOUSAND,
    PVT_SEVENFIVEHUNDRED,
    PVT_FIVELAKH,
    NONE
}

public enum SUIT
{
    SPADE,
    HEART,
    CLUB,
    DIAMOND,
    JOKER
}

public enum SuitEnum
{
    //0 is undefined because message deserializer sets default enum to 0 if not assigned
    Clubs = 1,
    Diamonds = 2,
    Hearts = 3,
    Spades = 4
}

public enum WINCONDITION
{
    /// <summary>
    /// NOTSET sits at 0, so an unassigned WINCONDITION reads as not set.
    /// </summary>
    NOTSET,
    TRIO,
    STRAIGHTRUN,
    NORMALRUN,
    COLOR,
    PAIR,
    HIGHCARD
}

public enum POUCHTYPE
{
    MONEY,
    CHIPS,
    TICKET,
    POWERUP,
    NONE
}

public enum POTANIMTYPE
{
    PLAYERTOPOT,
    POTTOPLAYER
}
