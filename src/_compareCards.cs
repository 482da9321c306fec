using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Judges the classic table's hands. Seats come 0-based (table ID - 1) and the winning seat is
/// returned the same way. A seat's hand is the CardInfo of its three card objects in
/// GamePlayController.cardsList, the cards GenerateCards dealt; they are turned into StandardCards
/// and ranked by TeenPattiRules, the lobby's ranking, through one hidden holder per seat.
/// </summary>
public class _compareCards : MonoBehaviour
{
	public static _compareCards instance;

	TeenPattiRules rules;
	Dictionary<int, TeenPattiPlayer> seats = new Dictionary<int, TeenPattiPlayer> ();

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// The higher hand wins; a full tie goes to firstSeat.
	/// </summary>
	public int OnTestCards (int firstSeat, int secondSeat)
	{
		return int.Parse (Rules (firstSeat, secondSeat).OnTestCards (firstSeat.ToString (), secondSeat.ToString ()));
	}

	/// <summary>
	/// Muflis: the lower hand wins; a full tie goes to secondSeat.
	/// </summary>
	public int OnTestCardsMuflis (int firstSeat, int secondSeat)
	{
		return int.Parse (Rules (firstSeat, secondSeat).OnTestCardsMuflis (firstSeat.ToString (), secondSeat.ToString ()));
	}

	/// <summary>
	/// 999: the higher card total wins; equal totals go to secondSeat.
	/// </summary>
	public int OnTestCards999 (int firstSeat, int secondSeat)
	{
		return int.Parse (Rules (firstSeat, secondSeat).OnTestCards999 (firstSeat.ToString (), secondSeat.ToString ()));
	}

	/// <summary>
	/// Best hand among the seats listed (ints); -1 when the list is empty.
	/// </summary>
	public int OnTestINOUTCards (ArrayList inoutSeats)
	{
		if (inoutSeats.Count == 0)
		{
			return -1;
		}
		int winner = int.Parse (inoutSeats [0].ToString ());
		for (int i = 1; i < inoutSeats.Count; i++)
		{
			winner = OnTestCards (winner, int.Parse (inoutSeats [i].ToString ()));
		}
		return winner;
	}

	public void resetWinCondition ()
	{
		if (rules != null)
		{
			rules.resetWinCondition ();
		}
	}

	/// <summary>
	/// Loads both seats' dealt cards into the ranking's two slots.
	/// </summary>
	TeenPattiRules Rules (int firstSeat, int secondSeat)
	{
		if (rules == null)
		{
			rules = GetComponent<TeenPattiRules> ();
		}
		if (rules == null)
		{
			rules = gameObject.AddComponent<TeenPattiRules> ();
		}
		rules.totalPlayersPlaying = 2;
		rules.players = new List<TeenPattiPlayer> { Seat (firstSeat), Seat (secondSeat) };
		return rules;
	}

	TeenPattiPlayer Seat (int seat)
	{
		if (!seats.ContainsKey (seat))
		{
			// Kept inactive, so the holder runs none of a table seat's own scripts.
			GameObject holder = new GameObject ("Seat" + seat);
			holder.SetActive (false);
			holder.transform.SetParent (transform);
			TeenPattiPlayer player = holder.AddComponent<TeenPattiPlayer> ();
			player.playerdata = new TPPlayerData ();
			player.playerdata.uniqueid = seat.ToString ();
			seats [seat] = player;
		}
		List<StandardCard> cards = new List<StandardCard> ();
		foreach (GameObject card in GamePlayController._instance.cardsList [seat])
		{
			CardInfo info = card.GetComponent<CardInfo> ();
			cards.Add (new StandardCard (Suit (info.currentSuit), Rank (info.value), false));
		}
		seats [seat].player_cards = cards;
		return seats [seat];
	}

	static SUIT Suit (_CardData.Suits suit)
	{
		switch (suit)
		{
		case _CardData.Suits.Clubs: return SUIT.CLUB;
		case _CardData.Suits.Diamonds: return SUIT.DIAMOND;
		case _CardData.Suits.Hearts: return SUIT.HEART;
		default: return SUIT.SPADE;
		}
	}

	/// <summary>
	/// A deck value runs 1 (ace) to 13 (king); the ranking wants TWO..ACE.
	/// </summary>
	static CARDRANK Rank (int value)
	{
		return value == 1 ? CARDRANK.ACE : (CARDRANK)(value - 2);
	}
}
