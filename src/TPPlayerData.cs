/*
 * Holds one player's seat state, identity, balances and dealt cards, serializable for the
 * inspector. Reset blanks the identity and balance strings and empties Cards but keeps every flag
 * and count. Dispose nulls each card slot, then clears and drops the list, and the finalizer also
 * calls Dispose.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[System.Serializable]
public class TPPlayerData : IDisposable
{
	public int totalusers;

	public int redisIndex = -1;

	public bool IsDealer;
	public bool IsLeave;
	public bool IsDrop;
	public bool IsPack;
	public bool seatting;
	public bool waiting;
	public bool isSeen;
	public bool isSideShow;
	public bool Active { get; set; }
	public bool TookTurn { get; set; }
	public int gameplaying;
	public int shoes;
	public int hammer;

	public bool isshowcard;

	public bool isDBLoaded;

	public string uniqueid = string.Empty;
	public string facebookid = string.Empty;

	public string userName = string.Empty;
	public string playerChipsAmount = string.Empty;
	public string playerCashAmount = string.Empty;

	public List<StandardCard> Cards = new List<StandardCard>();

	public string Name = string.Empty;
	public string PlayerID = string.Empty;
	public string variationname=string.Empty;
	public string actualcards=string.Empty;

	public Sprite PlayerImage { get; set; }
	public GameObject PlayerMesh { get; set; }
	public Texture PlayerMeshImage { get; set; }

	public void Dispose()
	{
		if ( this.Cards != null )
		{
			for ( int i = 0; i < this.Cards.Count; ++i ){
                    Cards[i] = null;
			}

			// Finalization is suppressed only while Cards is non-null, so a second Dispose does
			// nothing.
			System.GC.SuppressFinalize ( this );
			this.Cards.Clear ();
			this.Cards = null;
		}
	}

	public void Reset()
	{
		this.uniqueid = string.Empty;
		this.facebookid = string.Empty;
		this.userName = string.Empty;
		this.playerChipsAmount = string.Empty;
		this.playerCashAmount = string.Empty;

		// Reset leaves a null Cards null; it does not recreate the list after Dispose.
		if ( this.Cards != null )
			this.Cards.Clear ();
	}

	~TPPlayerData()
	{
		Dispose ();
	}
}
