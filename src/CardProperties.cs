using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// What a dealt card object knows about itself: the seat holding it (1-based), its slot in that
/// seat's hand, and, in the trick game, the deck card it stands for (category such as "Spades",
/// number and points value).
/// </summary>
public class CardProperties : MonoBehaviour
{
	public int whichPlayerHaveThisCard;
	public int cardNumberPosition;
	public int trueNumberFromDeck;
	public int cardValue;
	public string trueCardCategory;
	public bool isMyCard;

	/// <summary>
	/// Turns the card face up with the sprite CardScript holds for this seat and slot, so a hand
	/// changed by a bidding swap shows its new card. cardNumberPosition is 1-based here, as
	/// CardScript deals it.
	/// </summary>
	public void ShowCardProperty ()
	{
		Sprite[] hand = null;
		switch (whichPlayerHaveThisCard)
		{
		case 1: hand = CardScript._instance.player1Cards; break;
		case 2: hand = CardScript._instance.player2Cards; break;
		case 3: hand = CardScript._instance.player3Cards; break;
		case 4: hand = CardScript._instance.player4Cards; break;
		case 5: hand = CardScript._instance.player5Cards; break;
		case 6: hand = CardScript._instance.player6Cards; break;
		}
		if (hand == null || cardNumberPosition < 1 || cardNumberPosition > hand.Length || hand [cardNumberPosition - 1] == null)
		{
			return;
		}
		GetComponent<Image> ().sprite = hand [cardNumberPosition - 1];
	}
}
