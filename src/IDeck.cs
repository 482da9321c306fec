using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A generic deck contract. ICard is a type parameter here, not a named interface.
/// </summary>
public interface IDeck <ICard>
{   
    bool IsEmpty { get; }
    void Shuffle();
    ICard DrawCard();
    void FullDrawCard();
    List<ICard> GetDeck { get; }
    IEnumerable<ICard> Draw(int amount);
}  
