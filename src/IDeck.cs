using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A generic deck contract over cards of type TCard.
/// </summary>
public interface IDeck <TCard>
{   
    bool IsEmpty { get; }
    void Shuffle();
    TCard DrawCard();
    void FullDrawCard();
    List<TCard> GetDeck { get; }
    IEnumerable<TCard> Draw(int amount);
}  
