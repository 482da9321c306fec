/*
 * Keeps the full card list plus a draw queue built from it. Dequeuing only shrinks the queue, so
 * GetDeck still returns every card. Shuffle refills the queue with the shuffler's ordering of the
 * whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TEENPATTI;

public class Deck<TCard> : IDeck<TCard>
{
    private readonly IShuffler shuffler;
    private List<TCard> cards;
    private Queue<TCard> cardsqueue;

    public Deck(IEnumerable<TCard> cards)
    {
        this.cards = new List<TCard>(cards);
        cardsqueue = new Queue<TCard>(cards);
    }

    public Deck(IShuffler shuffler, IEnumerable<TCard> cards)
    {
        this.shuffler = shuffler;
        this.cards = new List<TCard>(cards);
        cardsqueue = new Queue<TCard>(cards);
    }

    /// <summary>
    /// True once no cards remain in the queue.
    /// </summary>
    public bool IsEmpty => !cardsqueue.Any();

    public List<TCard> GetDeck => cards.ToList();

    public TCard DrawCard()
    {
        return Draw(1).First();
    }

    public IEnumerable<TCard> Draw(int amount)
    {
        // Draw is an iterator, so this count check and the dequeues run only when the result is
        // enumerated; DrawCard enumerates exactly one.
        if (cardsqueue.Count < amount)
            throw new Exception("Not Enough Cards ");
        for (var i = 0; i < amount; i++) yield return cardsqueue.Dequeue();
    }

    public void Shuffle()
    {
        cardsqueue = new Queue<TCard>(shuffler.Shuffle(cards));
    }
    
    public void FullDrawCard()
    {
        
    }
}
