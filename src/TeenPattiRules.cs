/*
 * Decides three-card showdowns and rewrites hands that hold replaceable cards, for several game
 * variants. The ranked comparisons copy the named players' cards into the shared playerCards field
 * by slot. Each slot in winCondition gets the first category it matches, in the order trio, suited
 * run, run, same suit, pair, high card. Ties inside the best category are then broken on sorted
 * card numbers, and the method returns the winner's id or list index. The points methods sum
 * countAllCardsValue instead, and the Muflis methods return the other player from the same
 * ranking. HighJokerCardReplacement reports one replacement through replaceposition, currentsuit
 * and cardrank, OnTestMyCards_AK47 writes its result into outputards, and every call overwrites
 * playerCards and the result fields left by the previous one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// Unity component that holds both the rule code and its working state. players must be filled
/// before any comparison runs, because every two-player method looks players up by
/// playerdata.uniqueid. Card numbers run from 1 to 13, which CardReplaceCalled and getCardRank turn
/// into TWO up to ACE, so 13 is the highest card everywhere in the ranking code.
/// </summary>
public class TeenPattiRules : MonoBehaviour {

	// These are the rules for the games
	List<StandardCard> playerCardsIndividual;
	/// <summary>
	/// Second seat's copied cards in the two-player methods, filled from the second id so that slot
	/// 1 always belongs to secondPlayerId.
	/// </summary>
	List<StandardCard> playerCardsIndividual2;
	/// <summary>
	/// Hands indexed by slot, in dealt order rather than sorted. checkIfTrio, checkIfSameSuit,
	/// checkIfPair and countAllCardsValue read it by slot index, so it has to be rebuilt before any
	/// of them runs; each public method does that at its start and throws the previous contents
	/// away.
	/// </summary>
	List< List<StandardCard> > playerCards;

	/// <summary>
	/// Category label per slot, fixed at five entries. The ranked comparisons reset all five to
	/// NOTSET, label only the slots they classify, and most of them push all five to the UI.
	/// CheckWinnerCards reads whatever the last comparison left here, so its answer depends on call
	/// order.
	/// </summary>
	public WINCONDITION[] winCondition= new WINCONDITION[5];
	/// <summary>
	/// Display label of the current leader, built as the word Player plus the slot number plus one,
	/// so slot 0 shows as Player1. Each tie-break step that finds a new leader rewrites it; some
	/// branches put a space before the number and some do not.
	/// </summary>
	string winner;

	/// <summary>
	/// Number of slots classified per ranked comparison. The two-player methods load exactly two
	/// hands, so a value above 2 indexes past playerCards there; OnTestINOUTCards needs it no
	/// larger than its list's count and no larger than five, the length of winCondition.
	/// </summary>
	public int totalPlayersPlaying =2;

	/// <summary>
	/// Seated players searched by playerdata.uniqueid. List.Find returns null when no id matches,
	/// and the methods read player_cards from the result straight away, so both ids passed in must
	/// be present here.
	/// </summary>
	public List<TeenPattiPlayer> players;

	/// <summary>
	/// Dealt-order index (0 to 2) of the card that the last CardReplaceCalled call chose to
	/// replace.
	/// </summary>
	public int replaceposition;
	/// <summary>
	/// Suit that the last CardReplaceCalled call gave to the replacement card.
	/// </summary>
	public SUIT currentsuit;
	/// <summary>
	/// Rank of the replacement card; CardReplaceCalled and getCardRank both write it, and
	/// getCardRank also returns it. A number outside the mapped range leaves it holding the
	/// previous value.
	/// </summary>
	public CARDRANK cardrank;

	/// <summary>
	/// Result of OnTestMyCards_AK47: the hand in dealt order, with each replaced entry swapped for
	/// a newly built StandardCard and the other entries left as the original card objects.
	/// </summary>
	public List<StandardCard> outputards;
	/// <summary>
	/// Name of the winning hand's category, written at the end of most comparison methods,
	/// including the Muflis methods where it still names the stronger hand.
	/// </summary>
	public string winnerCardsa = string.Empty;
    

	/// <summary>
	/// Two-player ranked showdown. It returns firstPlayerId when slot 0 ranks higher and
	/// secondPlayerId otherwise. It also leaves the winner's category in winnerCardsa and shows
	/// every slot's label on the UI. Both ids must exist in players, and totalPlayersPlaying must
	/// be 2, because only two hands and two sorted copies are built.
	/// </summary>
	public string OnTestCardsHammer (string firstPlayerId, string secondPlayerId)
	{
		// Slot 0 is always loaded from firstPlayerId and slot 1 from secondPlayerId; the final
		// return maps the winning slot back to an id by relying on exactly this order.
		playerCards = new List< List<StandardCard> >();

		// The slot lists are new List objects filled by AddRange, so sorting and indexing below
		// never reorder the player's own player_cards list.
		playerCardsIndividual = new List<StandardCard> ();
		TeenPattiPlayer firstPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(firstPlayerId));
		playerCardsIndividual.AddRange (firstPlayer.player_cards);
		playerCards.Add (playerCardsIndividual);
		
		// The second seat is loaded the same way, into its own fresh list.
		playerCardsIndividual2 = new List<StandardCard> ();
		TeenPattiPlayer secondPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(secondPlayerId));
		playerCardsIndividual2.AddRange (secondPlayer.player_cards);
		playerCards.Add (playerCardsIndividual2);

		// All five labels are cleared, not just the two about to be classified. Labels from an
		// earlier call therefore never survive into this one, and the unused slots read NOTSET
		// when they are sent to the UI.
		for (int a = 0; a < winCondition.Length; a++)
		{
			winCondition[a] = WINCONDITION.NOTSET;
		}

		// Cleared so that a label from an earlier comparison cannot be mistaken for this one's
		// winner.
		winner = string.Empty;

		// Stays -1 until a tie-break step or the single-hand branch picks a leader. It indexes
		// winCondition at the end, so it has to hold a real slot by then.
		int winningSlot = -1;

		// Classification runs as separate passes in a fixed order, and every later pass only
		// touches slots still marked NOTSET, so a hand keeps the first category it matches.
		// Example: 5,5,5 is labeled TRIO here and is never labeled PAIR, even though checkIfPair
		// would also be true for it.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (checkIfTrio(i))
			{
				winCondition[i] = WINCONDITION.TRIO;
			}
		}
		
		// checkIfStraightRun needs ascending card numbers, and every tie-break below reads [0] as
		// the lowest card and [2] as the highest, so sorted copies are built here. LINQ OrderBy is
		// stable, so cards with equal numbers keep their dealt order.
		List< List<StandardCard> > orderByPlayerCards = new List<List< StandardCard>>();
		// Only slots 0 and 1 get sorted copies; any slot index above 1 used in the passes below
		// would fall outside this list.
		orderByPlayerCards.Add(playerCards[0].OrderBy(x => x.CardNumber).ToList());
		
		orderByPlayerCards.Add(playerCards[1].OrderBy(x => x.CardNumber).ToList());


		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			// Same suit plus a run gives STRAIGHTRUN. This pass runs before the plain-run and
			// same-suit passes, so a suited run such as hearts 6,7,8 is never labeled NORMALRUN or
			// COLOR.
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i) && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.STRAIGHTRUN;
			}
			
		}


		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			// Any run still unlabeled after the suited pass is a plain run. Example: 6,7,8 in
			// mixed suits becomes NORMALRUN, and so does 1,2,13 through the wrap rule in
			// checkIfStraightRun.
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.NORMALRUN;
			}
		}


		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			// COLOR only catches same-suit hands that are not runs, because suited runs already
			// hold STRAIGHTRUN and are skipped by the NOTSET check.
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i))
			{
				winCondition[i] = WINCONDITION.COLOR;
			}
		}


		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			// checkIfPair also matches three equal numbers, but such slots already hold TRIO and
			// are skipped, so PAIR only ever marks exactly two matching numbers.
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfPair(i))
			{
				winCondition[i] = WINCONDITION.PAIR;
			}
		}

		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			// Whatever matched no test above becomes HIGHCARD, so every classified slot leaves
			// this block with a real category.
			if (winCondition[i] == WINCONDITION.NOTSET)
			{
				winCondition[i] = WINCONDITION.HIGHCARD;
			}
		}

		// All five labels are sent to the UI by slot, including slots that were never classified
		// and still read NOTSET.
		for (int i = 0; i < winCondition.Length; i++)
		{
			_UIManager.instance.setWinConditionText(i, winCondition[i].ToString());
		}
        

		// validPlayers will hold the sorted hands that share the best category found, and
		// validPlayersPosition their slot numbers at the same index; the two lists grow together
		// and must stay in step, since the tie-breaks use one index for both.
		List< List<StandardCard> > validPlayers = new List<List< StandardCard>>();
		// Slot numbers here are what winningSlot is set from, which is how a compared hand is
		// traced back to a seat.
		List<int> validPlayersPosition = new List<int>();
        
        
		// Hands still tied after the first tie-break key, with their slot numbers kept in a
		// parallel list in the same way.
		List< List<StandardCard> > WinningPlayers = new List<List< StandardCard>>();
		List<int> WinningPlayerPosition = new List<int>();
		
		// Counts up through the enum's numeric values, starting at 1 on the first pass of the loop
		// below.
		int winnerCondition = 0;
		// Each pass collects every slot whose label has the current numeric value, and the loop
		// stops at the first value held by at least one slot. The category with the smallest enum
		// number present is therefore the one compared, and hands in any weaker category are
		// dropped without further checks.
		do
		{
			winnerCondition++;
			for (int i = 0; i < winCondition.Length; i++)
			{
				if (winCondition[i] == (WINCONDITION) winnerCondition)
				{
					validPlayers.Add(orderByPlayerCards[i]);
					validPlayersPosition.Add(i);
				}
			}
		} while(validPlayers.Count == 0);


		// winnerCondition is left at the value that matched, and casting it back to the enum
		// chooses which tie-break case runs.
		WINCONDITION winConditionToCompare = (WINCONDITION) winnerCondition;

		// maxRank tracks the best card number seen in the current key. lowestBottomCard starts at
		// 99, above any card number, so the first real bottom card replaces it. count is the
		// number of hands tied at the current key.
		int maxRank = 0, lowestBottomCard =99, count=0;
		

		// A single hand in the best category wins outright, with no card comparison at all.
		if (validPlayers.Count == 1)
		{
			winner = "Player" +(validPlayersPosition[0]+1);    
			winningSlot = validPlayersPosition[0];  
		}
		else
		{
			// Two or more hands share the best category, so the cards decide. Each case uses
			// strict greater-than, so when hands tie on every key, the earliest slot that reached
			// the top value keeps the lead.
			switch (winConditionToCompare)
			{

			// Trios compare on their shared number, read from [0] of the sorted hand. Example:
			// 7,7,7 against 12,12,12 sets maxRank to 7 at the first hand and then to 12, so the
			// slot holding the twelves wins.
			case WINCONDITION.TRIO :
				
				maxRank = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][0].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}
				
				// Hands equal to the top trio number are gathered with their slots; the leader
				// picked above is not changed by this loop.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				break;

			// Suited runs first compare their top card [2]. Two runs can share a top card of 13:
			// 11,12,13 and the wrapped 1,2,13, which the second key further down separates.
			case WINCONDITION.STRAIGHTRUN:
				
				maxRank = 0;
				count = 0;

				// Example: 4,5,6 against 8,9,10 gives maxRank 6 and then 10, so the second run
				// leads.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				// Every run whose top card equals maxRank is gathered for the second key, and
				// count records how many there are.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

			    // Reset here so the bottom-card search starts above any real card number.
			    lowestBottomCard = 99;
				// The second key applies only when several runs share 13 on top. The run with the
				// lower bottom card then wins, which puts the wrapped ACE-TWO-THREE above the
				// QUEEN-KING-ACE run under the same rule as the plain-run case below.
				if (maxRank == 13 )
				{
					if(count>1)
					{
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber < lowestBottomCard  )
						{
							lowestBottomCard = WinningPlayers[l][0].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					// After the lowest bottom card is known, the tied set is rebuilt from
					// validPlayers to only the runs with 13 on top and that bottom card.
					WinningPlayers.Clear ();
					WinningPlayerPosition.Clear ();
					count = 0;
					// Walks validPlayers rather than the old tied set, which was just cleared, and
					// matches on both the top card and the bottom card.
					for (int l=0; l<validPlayers.Count; l ++)
					{
						if((validPlayers[l][2].CardNumber == maxRank) && (validPlayers[l][0].CardNumber == lowestBottomCard) )
						{
							WinningPlayers.Add(validPlayers[l]);
							WinningPlayerPosition.Add(validPlayersPosition[l]);
							count++;
						}
					}
					}
				}

				break;

			// Plain runs use the same two keys as suited runs: the top card first, then the lowest
			// bottom card when the top card is 13 and shared.
			case WINCONDITION.NORMALRUN :

				maxRank = 0;
				count = 0;

				// Example: 3,4,5 against 2,3,4 gives maxRank 5 at the first hand; 4 is not
				// greater, so the first hand stays the leader.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				// Gathers the runs tied on the top card; for runs that do not end in 13, a tie
				// here means both runs hold the same three numbers, and the leader from above
				// stands.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				lowestBottomCard = 99;  
				// Example: 1,2,13 against 11,12,13 gives lowestBottomCard 1, so the wrapped run wins.
				if (maxRank == 13 )
				{
					// With a single run holding 13 on top there is nothing to separate, so the
					// leader from the first key stands.
					if(count>1)
					{
						for (int l=0; l<WinningPlayers.Count; l ++)
						{
							if (WinningPlayers[l][0].CardNumber < lowestBottomCard )
							{
								lowestBottomCard = WinningPlayers[l][0].CardNumber;
								winner = "Player" +(WinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}
						WinningPlayers.Clear ();
						WinningPlayerPosition.Clear ();
						count = 0;

						// Rebuilds the tied set to runs with 13 on top and the lowest bottom card
						// found.
						for (int l=0; l<validPlayers.Count; l ++)
						{
							if(validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
							{
								WinningPlayers.Add(validPlayers[l]);
								WinningPlayerPosition.Add(validPlayersPosition[l]);
								count++;
							}
						}
					}
				}
				
				
				break;


			// Same-suit hands compare card by card from the top: [2], then [1] among hands tied on
			// [2], then [0] among hands still tied. Example: 3,7,12 against 5,9,12 tie on 12, and
			// 9 beats 7 at [1], so the second hand leads.
			case WINCONDITION.COLOR :

				maxRank = 0;

				// First key: the highest card of each sorted hand.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				// Gathers every hand equal to the top card for the second key; count is zero here
				// because it was declared that way and no earlier case ran.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;

					}
				}

				// The second key runs only when several hands share the top card.
				if (count >1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					
					// Hands tied on both [2] and [1] are copied into these lists so the last key
					// can compare only them.
					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();
					count = 0;

					// Example: hands 4,9,13 and 6,9,13 both reach this loop and are both kept,
					// since they tie on 13 and 9.
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}
					// Third key: among hands equal on [2] and [1], the higher bottom card wins. In
					// the previous example 6 beats 4, so the second hand leads.
					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player" +(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}
						
						// Hands tied on all three numbers are gathered here; the leader chosen
						// above is not changed by them.
						List< List<StandardCard> > temporaryWinningPlayers2 = new List<List< StandardCard>>();
						List<int> temporaryWinningPlayerPosition2 = new List<int>();
						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								temporaryWinningPlayers2.Add(temporaryWinningPlayers[l]);
								temporaryWinningPlayerPosition2.Add(temporaryWinningPlayerPosition[l]);
								count++;
							}
						}
					}
					
				}
				
				break;


			// In a sorted hand the pair can sit low or high, so each hand is first rearranged so
			// that [1] always holds the paired number and [0] the odd card.
			case WINCONDITION.PAIR :

				// calibratedValidPlayers keeps the same index order as validPlayers, so
				// validPlayersPosition still gives the slot for each entry.
				List< List<StandardCard> > calibratedValidPlayers = new List< List<StandardCard>>();

				// Each hand is checked for a low pair; high pairs already have the right layout.
				for (int c=0; c<validPlayers.Count; c ++)
				{
					// A sorted a,a,b hand has its pair at the bottom, and descending order turns
					// it into b,a,a. Example: 4,4,9 becomes 9,4,4, with pair 4 at [1] and odd card
					// 9 at [0]. A sorted a,b,b hand such as 4,9,9 already has the pair at [1] and
					// is kept as it is.
					if (validPlayers[c][0].CardNumber == validPlayers[c][1].CardNumber)
					{
						calibratedValidPlayers.Add(validPlayers[c].OrderByDescending(x=>x.CardNumber).ToList());
					}
					else
					{
						calibratedValidPlayers.Add(validPlayers[c]);
					}
				}

				// First key is the paired number at [1], so 9,9 beats 4,4 whatever the odd cards
				// are.
				maxRank = 0;
				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber > maxRank)
					{
						maxRank = calibratedValidPlayers[l][1].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				// Resets the tie counter before gathering hands with the best pair.
				count = 0;

				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber == maxRank)
					{
						WinningPlayers.Add(calibratedValidPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Equal pairs fall back to the odd card at [0]. Example: a pair of 9 with 12 beats
				// a pair of 9 with 5, because 12 is greater than 5 at [0].
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][0].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];

						}
					}
					// Counts hands tied on both pair and odd card; the leader picked above stays
					// in place.
					count = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber == maxRank)
						{
							count++;
						}
					}
				}
				
				break;


			// High card compares [2], then [1], then [0], the same keys as COLOR. maxRank is still
			// 0 from its declaration, because no other case ran, so the first loop needs no reset.
			// Example: 2,8,13 against 5,8,13 tie on 13 and 8, and 5 beats 2 at [0].
			case WINCONDITION.HIGHCARD :

				// First key: each hand's highest card.
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				// Gathers the hands sharing the highest card.
				count = 0;
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Second key only when the highest cards tie; for example 4,10,13 against 6,11,13
				// is settled here by 11 beating 10.
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					// Hands tied on the two highest cards go into these lists for the final key.
					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();

					count = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}

					// Last key: the lowest card among hands tied on [2] and [1].
					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player "+(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}
						// Counts hands tied on all three numbers; the leader already chosen stays.
						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								count++;
							}
						}
					}

					
				}
                
				break;

			}
		}

		// winnerCardsa takes the category name of the winning slot. winningSlot must be 0 or
		// higher here, which holds once the single-hand branch or any tie-break loop has chosen a
		// leader.
		winnerCardsa = winCondition[winningSlot].ToString();
		if (winnerCardsa == "NotSet")
			winnerCardsa = "HighCard";
		// Slot 0 was loaded from firstPlayerId, so slot 0 maps back to that id and any other slot
		// means the second player.
		if (winningSlot == 0)
			return firstPlayerId;
		else
			return secondPlayerId;

	}

	/// <summary>
	/// The same two-player ranking as OnTestCardsHammer with many Debug.Log lines added. It does
	/// not send labels to the UI, and at the end it only logs the winning category instead of
	/// storing it. It returns firstPlayerId when slot 0 ranks higher and secondPlayerId otherwise.
	/// </summary>
	public string OnTestCards(string firstPlayerId, string secondPlayerId)
	{
		// Both working fields are replaced here, so nothing from an earlier comparison reaches
		// this one.
		playerCards = new List< List<StandardCard> >();
		playerCardsIndividual = new List<StandardCard> ();

		// The lookup uses uniqueid equality, so the id must match a player exactly.
		TeenPattiPlayer firstPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(firstPlayerId));
		// These null checks only write a log line and then continue, so execution moves on to the
		// next line either way.
		if (firstPlayer == null)
			Debug.Log("First Player Is Null ");
		if (firstPlayer.playerdata == null)
			Debug.Log("First Player.playerdata Is Null ");
		Debug.Log("firstplayer " + firstPlayer.playerdata.uniqueid);
		Debug.Log("firstplayer " + firstPlayer.player_cards.Count);
		playerCardsIndividual.AddRange (firstPlayer.player_cards);
		playerCards.Add (playerCardsIndividual);

		// Slot 1 is the second player, as in the other two-player methods.
		playerCardsIndividual2 = new List<StandardCard> ();
		TeenPattiPlayer secondPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(secondPlayerId));
		Debug.Log("secondplayer " + secondPlayer.playerdata.uniqueid);
		Debug.Log("secondplayer " + secondPlayer.player_cards.Count);
		playerCardsIndividual2.AddRange (secondPlayer.player_cards);
		playerCards.Add (playerCardsIndividual2);

		Debug.Log("Player Crdas asdas " + playerCards[0].Count);
		Debug.Log("Player Crdas sadasd " + playerCards[1].Count);
		Debug.Log("Player Cards " + playerCards.Count);

		// All five labels go back to NOTSET before classification.
		for (int a = 0; a < winCondition.Length; a++)
		{
			winCondition[a] = WINCONDITION.NOTSET;
		}

		winner = string.Empty;

		// -1 until a leader is chosen.
		int winningSlot = -1;

		Debug.Log("Total Player Playing " + totalPlayersPlaying);

		// The passes below give each slot the first matching category in the order trio, suited
		// run, run, same suit, pair, high card, each later pass skipping slots already labeled.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (checkIfTrio(i))
			{
				winCondition[i] = WINCONDITION.TRIO;
			}
		}

		// Sorted copies for the run test and for every tie-break key, built only for slots 0 and
		// 1.
		List< List<StandardCard> > orderByPlayerCards = new List<List< StandardCard>>();
		orderByPlayerCards.Add(playerCards[0].OrderBy(x => x.CardNumber).ToList());

		orderByPlayerCards.Add(playerCards[1].OrderBy(x => x.CardNumber).ToList());

		// Suited run requires both the suit test and the run test on the sorted copy.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i) && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.STRAIGHTRUN;
			}
		}

		// Runs not already suited become plain runs.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.NORMALRUN;
			}
		}

		// Same suit without a run becomes COLOR.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i))
			{
				winCondition[i] = WINCONDITION.COLOR;
			}
		}

		// Two equal numbers make a pair; trios were labeled earlier and are skipped.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfPair(i))
			{
				winCondition[i] = WINCONDITION.PAIR;
			}
		}

		// Everything left becomes HIGHCARD.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET)
			{
				winCondition[i] = WINCONDITION.HIGHCARD;
			}
		}

		// Parallel lists of the hands in the best category and their slot numbers.
		List< List<StandardCard> > validPlayers = new List<List< StandardCard>>();
		List<int> validPlayersPosition = new List<int>();

		List< List<StandardCard> > WinningPlayers = new List<List< StandardCard>>();
		List<int> WinningPlayerPosition = new List<int>();

		// Finds the smallest enum value held by any slot and collects all slots that hold it, as
		// in OnTestCardsHammer.
		int winnerCondition = 0;
		do
		{
			winnerCondition++;
			for (int i = 0; i < winCondition.Length; i++)
			{
				if (winCondition[i] == (WINCONDITION) winnerCondition)
				{
					validPlayers.Add(orderByPlayerCards[i]);
					validPlayersPosition.Add(i);
				}
			}
		} while(validPlayers.Count == 0);

		// The matched value chooses the tie-break case.
		WINCONDITION winConditionToCompare = (WINCONDITION) winnerCondition;

		int maxRank = 0, lowestBottomCard =99, count=0;

		// One hand in the best category wins with no comparison.
		if (validPlayers.Count == 1)
		{
			winner = "Player"+(validPlayersPosition[0]+1);
			winningSlot = validPlayersPosition[0];
		}
		else
		{
			switch (winConditionToCompare)
			{

			// Trios compare on their shared number; the first slot that reaches the highest value
			// keeps the lead.
			case WINCONDITION.TRIO :

				maxRank = 0;
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][0].CardNumber;
						winner = "Player"+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				break;

			// Suited runs compare their top card first.
			case WINCONDITION.STRAIGHTRUN:

				maxRank = 0;
				count = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Reset before the bottom-card search.
				lowestBottomCard = 99;
				// The 13-on-top and several-tied conditions are joined into one test here; the
				// effect is the same as the nested checks in OnTestCardsHammer. Example: 1,2,13
				// against 11,12,13 both top at 13, and bottom 1 beats bottom 11.
				if (maxRank == 13 && count > 1)
				{
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber < lowestBottomCard)
						{
							lowestBottomCard = WinningPlayers[l][0].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					// The tied set is rebuilt to runs holding both the shared top card and the
					// lowest bottom card.
					WinningPlayers.Clear ();
					WinningPlayerPosition.Clear ();

					count = 0;

					for (int l=0; l<validPlayers.Count; l ++)
					{
						if (validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
						{
							WinningPlayers.Add(validPlayers[l]);
							WinningPlayerPosition.Add(validPlayersPosition[l]);
							count++;
						}
					}
				}

				break;

			// Plain runs use the same keys as suited runs: top card, then lowest bottom card when
			// 13 is shared on top.
			case WINCONDITION.NORMALRUN :

				maxRank = 0;
				count = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Same combined test as the suited-run case.
				lowestBottomCard = 99;
				if (maxRank == 13 && count > 1)
				{
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber < lowestBottomCard)
						{
							lowestBottomCard = WinningPlayers[l][0].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					WinningPlayers.Clear ();
					WinningPlayerPosition.Clear ();

					count = 0;

					for (int l=0; l<validPlayers.Count; l ++)
					{
						if (validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
						{
							WinningPlayers.Add(validPlayers[l]);
							WinningPlayerPosition.Add(validPlayersPosition[l]);
							count++;
						}
					}
				}

				break;

			// Same-suit hands compare [2], then [1], then [0]. Example: 2,6,11 against 3,6,11 tie
			// on 11 and 6, and 3 beats 2 at [0].
			case WINCONDITION.COLOR :

				maxRank = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Second key only when the top cards tie.
				if (count >1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();

					count = 0;

					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}
					// Third key only when the middle cards also tie.
					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player" +(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}

						List< List<StandardCard> > temporaryWinningPlayers2 = new List<List< StandardCard>>();
						List<int> temporaryWinningPlayerPosition2 = new List<int>();

						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								temporaryWinningPlayers2.Add(temporaryWinningPlayers[l]);
								temporaryWinningPlayerPosition2.Add(temporaryWinningPlayerPosition[l]);
								count++;
							}
						}
					}
				}

				break;

			// Pairs are rearranged so [1] holds the paired number and [0] the odd card, then
			// compared on [1] and then on [0].
			case WINCONDITION.PAIR :

				List< List<StandardCard> > calibratedValidPlayers = new List< List<StandardCard>>();

				// Sorted 8,8,10 becomes 10,8,8; sorted 3,10,10 already has its pair at [1] and is
				// left unchanged.
				for (int c=0; c<validPlayers.Count; c ++)
				{
					if (validPlayers[c][0].CardNumber == validPlayers[c][1].CardNumber)
					{
						calibratedValidPlayers.Add(validPlayers[c].OrderByDescending(x=>x.CardNumber).ToList());
					}
					else
					{
						calibratedValidPlayers.Add(validPlayers[c]);
					}
				}

				// Compares the paired numbers; a pair of 10 beats a pair of 8.
				maxRank = 0;
				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber > maxRank)
					{
						maxRank = calibratedValidPlayers[l][1].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				count = 0;

				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber == maxRank)
					{
						WinningPlayers.Add(calibratedValidPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Equal pairs fall back to the odd card at [0].
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][0].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					count = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber == maxRank)
						{
							count++;
						}
					}
				}

				break;

			// High card compares [2], then [1], then [0]; maxRank starts at 0 from its
			// declaration.
			case WINCONDITION.HIGHCARD :

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				count = 0;
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Second key only when the highest cards tie.
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();

					count = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}

					// Last key among hands equal on the two higher cards.
					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player "+(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}
						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								count++;
							}
						}
					}
				}

				break;

			}
		}

		// Logs the category name of the winning slot.
		Debug.Log("XXX " + winCondition[winningSlot].ToString());
		if (winnerCardsa == "NotSet")
			winnerCardsa = "HighCard";

		// Slot 0 maps back to firstPlayerId, any other slot to secondPlayerId.
		if (winningSlot == 0)
			return firstPlayerId;
		else
			return secondPlayerId;
	}

	/// <summary>
	/// Labels a single player's hand and returns its category name as text, without comparing it to
	/// anyone. Only slot 0 is loaded and classified. The other four entries of winCondition stay
	/// NOTSET, and all five are still pushed to the UI.
	/// </summary>
	public string OnTestMyCards(string firstPlayerId)
	{
		// playerCards holds a single list here, so only slot 0 exists for the check helpers.
		playerCards = new List< List<StandardCard> >();
		playerCardsIndividual = new List<StandardCard> ();

		TeenPattiPlayer firstPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(firstPlayerId));
		playerCardsIndividual.AddRange (firstPlayer.player_cards);
		playerCards.Add (playerCardsIndividual);

		// Resets all five labels; only slot 0 is labeled afterwards.
		for (int a = 0; a < winCondition.Length; a++)
		{
			winCondition[a] = WINCONDITION.NOTSET;
		}

		winner = string.Empty;

		int winningSlot = -1;

		// Each pass loops only over slot 0, regardless of totalPlayersPlaying.
		for (int i = 0; i < 1; i++)
		{
			if (checkIfTrio(i))
			{
				winCondition[i] = WINCONDITION.TRIO;
			}
		}

		// One sorted copy, for the run test and for the shared tie-break code.
		List< List<StandardCard> > orderByPlayerCards = new List<List< StandardCard>>();
		orderByPlayerCards.Add(playerCards[0].OrderBy(x => x.CardNumber).ToList());

		for (int i = 0; i < 1; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i) && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.STRAIGHTRUN;
			}
		}

		for (int i = 0; i < 1; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.NORMALRUN;
			}
		}

		for (int i = 0; i < 1; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i))
			{
				winCondition[i] = WINCONDITION.COLOR;
			}
		}

		for (int i = 0; i < 1; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfPair(i))
			{
				winCondition[i] = WINCONDITION.PAIR;
			}
		}

		for (int i = 0; i < 1; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET)
			{
				winCondition[i] = WINCONDITION.HIGHCARD;
			}
		}

		// Sends slot 0's label and the four NOTSET labels to the UI.
		for (int i = 0; i < winCondition.Length; i++)
		{
			_UIManager.instance.setWinConditionText(i, winCondition[i].ToString());
		}

		List< List<StandardCard> > validPlayers = new List<List< StandardCard>>();
		List<int> validPlayersPosition = new List<int>();

		List< List<StandardCard> > WinningPlayers = new List<List< StandardCard>>();
		List<int> WinningPlayerPosition = new List<int>();

		// Counts up through the enum values until a slot holds the current one, as in the
		// two-player methods.
		int winnerCondition = 0;
		do
		{
			winnerCondition++;
			for (int i = 0; i < winCondition.Length; i++)
			{
				if (winCondition[i] == (WINCONDITION) winnerCondition)
				{
					validPlayers.Add(orderByPlayerCards[i]);
					validPlayersPosition.Add(i);
				}
			}
		} while(validPlayers.Count == 0);

		WINCONDITION winConditionToCompare = (WINCONDITION) winnerCondition;

		int maxRank = 0, lowestBottomCard =99, count=0;

		// When one hand holds the best category, its slot becomes winningSlot directly.
		if (validPlayers.Count == 1)
		{
			winner = "Player"+(validPlayersPosition[0]+1);
			winningSlot = validPlayersPosition[0];
		}
		else
		{
			switch (winConditionToCompare)
			{

			// Tie-break cases follow the two-player methods, keyed on the sorted copies in
			// validPlayers.
			case WINCONDITION.TRIO :

				maxRank = 0;
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][0].CardNumber;
						winner = "Player"+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				break;

			// Suited runs compare [2], then the lowest [0] when 13 is on top and shared.
			case WINCONDITION.STRAIGHTRUN:

				maxRank = 0;
				count = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				lowestBottomCard = 99;
				// Only a shared top card of 13 brings in the bottom-card key.
				if (maxRank == 13 && count > 1)
				{
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber < lowestBottomCard)
						{
							lowestBottomCard = WinningPlayers[l][0].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					WinningPlayers.Clear ();
					WinningPlayerPosition.Clear ();

					count = 0;

					for (int l=0; l<validPlayers.Count; l ++)
					{
						if (validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
						{
							WinningPlayers.Add(validPlayers[l]);
							WinningPlayerPosition.Add(validPlayersPosition[l]);
							count++;
						}
					}
				}

				break;

			// Plain runs use the same keys as suited runs.
			case WINCONDITION.NORMALRUN :

				maxRank = 0;
				count = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				lowestBottomCard = 99;
				// Same shared-13 rule as the suited case.
				if (maxRank == 13 && count > 1)
				{
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber < lowestBottomCard)
						{
							lowestBottomCard = WinningPlayers[l][0].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					WinningPlayers.Clear ();
					WinningPlayerPosition.Clear ();

					count = 0;

					for (int l=0; l<validPlayers.Count; l ++)
					{
						if (validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
						{
							WinningPlayers.Add(validPlayers[l]);
							WinningPlayerPosition.Add(validPlayersPosition[l]);
							count++;
						}
					}
				}

				break;

			// Same-suit hands compare [2], then [1], then [0].
			case WINCONDITION.COLOR :

				maxRank = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Second key only when the top cards tie.
				if (count >1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();

					count = 0;

					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}
					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player" +(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}

						List< List<StandardCard> > temporaryWinningPlayers2 = new List<List< StandardCard>>();
						List<int> temporaryWinningPlayerPosition2 = new List<int>();

						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								temporaryWinningPlayers2.Add(temporaryWinningPlayers[l]);
								temporaryWinningPlayerPosition2.Add(temporaryWinningPlayerPosition[l]);
								count++;
							}
						}
					}
				}

				break;

			// Pairs are rearranged so the paired number sits at [1] and the odd card at [0] before
			// they are compared.
			case WINCONDITION.PAIR :

				List< List<StandardCard> > calibratedValidPlayers = new List< List<StandardCard>>();

				for (int c=0; c<validPlayers.Count; c ++)
				{
					if (validPlayers[c][0].CardNumber == validPlayers[c][1].CardNumber)
					{
						calibratedValidPlayers.Add(validPlayers[c].OrderByDescending(x=>x.CardNumber).ToList());
					}
					else
					{
						calibratedValidPlayers.Add(validPlayers[c]);
					}
				}

				maxRank = 0;
				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber > maxRank)
					{
						maxRank = calibratedValidPlayers[l][1].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				count = 0;

				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber == maxRank)
					{
						WinningPlayers.Add(calibratedValidPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// The odd card settles equal pairs.
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][0].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					count = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber == maxRank)
						{
							count++;
						}
					}
				}

				break;

			// High card compares from the top card down.
			case WINCONDITION.HIGHCARD :

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				count = 0;
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Second key only when the top cards tie.
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();

					count = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}

					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player "+(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}
						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								count++;
							}
						}
					}
				}

				break;

			}
		}

		// Returns the enum name of the winning slot's category, for example PAIR for 4,4,9 or
		// NORMALRUN for 6,7,8 in mixed suits.
		return winCondition[winningSlot].ToString();
	}

	/// <summary>
	/// Reads the label that an earlier comparison stored for slot winnerID, so it returns nothing
	/// meaningful before one has run. winnerID must lie between 0 and 4. Nothing is recomputed, so
	/// the answer reflects whichever hands were compared last.
	/// </summary>
	public string CheckWinnerCards(int winnerID)
	{
		// The enum name is used as the display text.
		string winnerCards = winCondition[winnerID].ToString();
		if (winnerCards == "NotSet")
			winnerCards = "HighCard";
		return winnerCards;
	}

	/// <summary>
	/// True when all three card numbers in slot i are equal; suits are ignored and the dealt order
	/// does not matter. Example: 7,7,7 is a trio, 7,7,9 is not.
	/// </summary>
	private bool checkIfTrio(int i)
	{
		if (playerCards[i][0].CardNumber == playerCards[i][1].CardNumber && playerCards[i][1].CardNumber == playerCards[i][2].CardNumber)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// True when all three cards in slot i share one suit, whatever their numbers.
	/// </summary>
	private bool checkIfSameSuit(int i)
	{
		if (playerCards[i][0].Suit == playerCards[i][1].Suit && playerCards[i][1].Suit == playerCards[i][2].Suit)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Expects playerList sorted ascending, which the callers ensure with OrderBy. It returns true
	/// for three consecutive numbers such as 4,5,6, and for 1,2,13, the TWO-THREE-ACE wrap. The
	/// ACE-high run 11,12,13 passes the normal rule. A sorted 1,12,13 fails, because 12 minus 1 is
	/// not 1.
	/// </summary>
	private bool checkIfStraightRun(List<StandardCard> playerList, int i)
	{
		// The wrap case also needs the bottom two cards to be consecutive, so both rules sit under
		// this check.
		if (playerList[1].CardNumber - playerList[0].CardNumber == 1)
		{
			if (playerList[2].CardNumber - playerList[1].CardNumber == 1)
			{
				return true;
			}
			// Reached when the first two cards are consecutive but the third is not one higher;
			// only 1,2 with 13 on top is accepted here. Example: 1,2,9 fails, and 1,2,13 passes.
			if (playerList[2].CardNumber == 13 && playerList[1].CardNumber == 2 && playerList[0].CardNumber == 1)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// True when any two of the three numbers match. All three pairings are checked because the
	/// dealt order is not sorted, and three equal numbers also return true.
	/// </summary>
	private bool checkIfPair(int i)
	{
		if (playerCards[i][0].CardNumber == playerCards[i][1].CardNumber || playerCards[i][1].CardNumber == playerCards[i][2].CardNumber || playerCards[i][0].CardNumber == playerCards[i][2].CardNumber)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Clears all five labels to NOTSET, the same reset each ranked comparison performs at its
	/// start. Afterwards CheckWinnerCards no longer reflects the last comparison.
	/// </summary>
	public void resetWinCondition()
	{
		for (int a = 0; a < winCondition.Length; a++)
		{
			winCondition[a] = WINCONDITION.NOTSET;
		}
	}

	/// <summary>
	/// Ranks the two hands exactly as OnTestCardsHammer does and shows the labels on the UI, but
	/// returns the opposite id: secondPlayerId when slot 0 ranks higher, and firstPlayerId
	/// otherwise. The weaker hand is therefore the one returned, while winnerCardsa still names the
	/// stronger hand's category.
	/// </summary>
	public string OnTestCardsMuflis(string firstPlayerId, string secondPlayerId)
	{
		// Working fields are rebuilt, so results of earlier calls are gone.
		playerCards = new List< List<StandardCard> >();
		playerCardsIndividual = new List<StandardCard> ();

		TeenPattiPlayer firstPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(firstPlayerId));
		playerCardsIndividual.AddRange (firstPlayer.player_cards);
		playerCards.Add (playerCardsIndividual);

		playerCardsIndividual2 = new List<StandardCard> ();
		TeenPattiPlayer secondPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(secondPlayerId));
		playerCardsIndividual2.AddRange (secondPlayer.player_cards);
		playerCards.Add (playerCardsIndividual2);

		// All five labels start from NOTSET.
		for (int a = 0; a < winCondition.Length; a++)
		{
			winCondition[a] = WINCONDITION.NOTSET;
		}

		winner = string.Empty;

		int winningSlot = -1;

		// Classification is unchanged from the normal ranking: the first matching category wins,
		// in the order trio, suited run, run, same suit, pair, high card.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (checkIfTrio(i))
			{
				winCondition[i] = WINCONDITION.TRIO;
			}
		}

		// Sorted copies for the run test and tie-breaks, slots 0 and 1 only.
		List< List<StandardCard> > orderByPlayerCards = new List<List< StandardCard>>();
		orderByPlayerCards.Add(playerCards[0].OrderBy(x => x.CardNumber).ToList());

		orderByPlayerCards.Add(playerCards[1].OrderBy(x => x.CardNumber).ToList());

		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i) && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.STRAIGHTRUN;
			}
		}

		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfStraightRun(orderByPlayerCards[i], i))
			{
				winCondition[i] = WINCONDITION.NORMALRUN;
			}
		}

		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i))
			{
				winCondition[i] = WINCONDITION.COLOR;
			}
		}

		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET && checkIfPair(i))
			{
				winCondition[i] = WINCONDITION.PAIR;
			}
		}

		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			if (winCondition[i] == WINCONDITION.NOTSET)
			{
				winCondition[i] = WINCONDITION.HIGHCARD;
			}
		}

		// All five labels go to the UI, including the three unused NOTSET slots.
		for (int i = 0; i < winCondition.Length; i++)
		{
			_UIManager.instance.setWinConditionText(i, winCondition[i].ToString());
		}

		List< List<StandardCard> > validPlayers = new List<List< StandardCard>>();
		List<int> validPlayersPosition = new List<int>();

		List< List<StandardCard> > WinningPlayers = new List<List< StandardCard>>();
		List<int> WinningPlayerPosition = new List<int>();

		// Best category present, found by counting up through the enum values.
		int winnerCondition = 0;
		do
		{
			winnerCondition++;
			for (int i = 0; i < winCondition.Length; i++)
			{
				if (winCondition[i] == (WINCONDITION) winnerCondition)
				{
					validPlayers.Add(orderByPlayerCards[i]);
					validPlayersPosition.Add(i);
				}
			}
		} while(validPlayers.Count == 0);

		WINCONDITION winConditionToCompare = (WINCONDITION) winnerCondition;

		int maxRank = 0, lowestBottomCard =99, count=0;

		// A lone hand in the best category is the higher-ranked one, and that slot is the one the
		// final return reverses.
		if (validPlayers.Count == 1)
		{
			winner = "Player"+(validPlayersPosition[0]+1);
			winningSlot = validPlayersPosition[0];
		}
		else
		{
			switch (winConditionToCompare)
			{

			// The tie-breaks below are the same as in the normal ranking; only the final return is
			// reversed.
			case WINCONDITION.TRIO :

				maxRank = 0;
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][0].CardNumber;
						winner = "Player"+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][0].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				break;

			// Suited runs: top card first, then the lowest bottom card when 13 is shared on top.
			case WINCONDITION.STRAIGHTRUN:

				maxRank = 0;
				count = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				lowestBottomCard = 99;
				// Only a shared 13 on top brings in the bottom-card key.
				if (maxRank == 13 && count > 1)
				{
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber < lowestBottomCard)
						{
							lowestBottomCard = WinningPlayers[l][0].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					WinningPlayers.Clear ();
					WinningPlayerPosition.Clear ();

					count = 0;

					for (int l=0; l<validPlayers.Count; l ++)
					{
						if (validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
						{
							WinningPlayers.Add(validPlayers[l]);
							WinningPlayerPosition.Add(validPlayersPosition[l]);
							count++;
						}
					}
				}

				break;

			// Plain runs use the same keys.
			case WINCONDITION.NORMALRUN :

				maxRank = 0;
				count = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				lowestBottomCard = 99;
				if (maxRank == 13 && count > 1)
				{
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber < lowestBottomCard)
						{
							lowestBottomCard = WinningPlayers[l][0].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}
					WinningPlayers.Clear ();
					WinningPlayerPosition.Clear ();

					count = 0;

					for (int l=0; l<validPlayers.Count; l ++)
					{
						if (validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
						{
							WinningPlayers.Add(validPlayers[l]);
							WinningPlayerPosition.Add(validPlayersPosition[l]);
							count++;
						}
					}
				}

				break;

			// Same-suit hands compare [2], then [1], then [0].
			case WINCONDITION.COLOR :

				maxRank = 0;

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player" +(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Second key only when the top cards tie.
				if (count >1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player" +(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();

					count = 0;

					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}
					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player" +(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}

						List< List<StandardCard> > temporaryWinningPlayers2 = new List<List< StandardCard>>();
						List<int> temporaryWinningPlayerPosition2 = new List<int>();

						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								temporaryWinningPlayers2.Add(temporaryWinningPlayers[l]);
								temporaryWinningPlayerPosition2.Add(temporaryWinningPlayerPosition[l]);
								count++;
							}
						}
					}
				}

				break;

			// Pairs are rearranged so [1] is the paired number and [0] the odd card.
			case WINCONDITION.PAIR :

				List< List<StandardCard> > calibratedValidPlayers = new List< List<StandardCard>>();

				for (int c=0; c<validPlayers.Count; c ++)
				{
					// A low pair such as 2,2,7 becomes 7,2,2.
					if (validPlayers[c][0].CardNumber == validPlayers[c][1].CardNumber)
					{
						calibratedValidPlayers.Add(validPlayers[c].OrderByDescending(x=>x.CardNumber).ToList());
					}
					else
					{
						calibratedValidPlayers.Add(validPlayers[c]);
					}
				}

				maxRank = 0;
				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber > maxRank)
					{
						maxRank = calibratedValidPlayers[l][1].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				count = 0;

				for (int l=0; l<calibratedValidPlayers.Count; l ++)
				{
					if (calibratedValidPlayers[l][1].CardNumber == maxRank)
					{
						WinningPlayers.Add(calibratedValidPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// The odd card settles equal pairs.
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][0].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					count = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][0].CardNumber == maxRank)
						{
							count++;
						}
					}
				}

				break;

			// High card compares [2], then [1], then [0].
			case WINCONDITION.HIGHCARD :

				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber > maxRank)
					{
						maxRank = validPlayers[l][2].CardNumber;
						winner = "Player "+(validPlayersPosition[l]+1);
						winningSlot = validPlayersPosition[l];
					}
				}

				count = 0;
				for (int l=0; l<validPlayers.Count; l ++)
				{
					if (validPlayers[l][2].CardNumber == maxRank)
					{
						WinningPlayers.Add(validPlayers[l]);
						WinningPlayerPosition.Add(validPlayersPosition[l]);
						count++;
					}
				}

				// Second key only when the top cards tie.
				if (count > 1)
				{
					maxRank = 0;
					for (int l=0; l<WinningPlayers.Count; l ++)
					{
						if (WinningPlayers[l][1].CardNumber > maxRank)
						{
							maxRank = WinningPlayers[l][1].CardNumber;
							winner = "Player "+(WinningPlayerPosition[l]+1);
							winningSlot = validPlayersPosition[l];
						}
					}

					List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
					List<int> temporaryWinningPlayerPosition = new List<int>();

					count = 0;
					for (int l=0; l<WinningPlayers.Count; l++)
					{
						if (WinningPlayers[l][1].CardNumber == maxRank)
						{
							temporaryWinningPlayers.Add(WinningPlayers[l]);
							temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
							count++;
						}
					}

					// Last key when the two higher cards also tie.
					if (count > 1)
					{
						maxRank = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
							{
								maxRank = temporaryWinningPlayers[l][0].CardNumber;
								winner = "Player "+(temporaryWinningPlayerPosition[l]+1);
								winningSlot = validPlayersPosition[l];
							}
						}
						count = 0;
						for (int l=0; l<temporaryWinningPlayers.Count; l ++)
						{
							if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
							{
								count++;
							}
						}
					}
				}

				break;

			}
		}

		// Names the category of the higher-ranked slot, not the id that is returned.
		winnerCardsa = winCondition[winningSlot].ToString();
		if (winnerCardsa == "NotSet")
			winnerCardsa = "HighCard";

		// Reversed from the normal methods: a higher-ranked slot 0 yields secondPlayerId, so the
		// player with the lower hand is returned. Example: a TRIO in slot 0 against a PAIR in slot
		// 1 returns secondPlayerId.
		if (winningSlot == 0)
			return secondPlayerId;
		else
			return firstPlayerId;
	}

	/// <summary>
	/// Same as OnTestCardsMuflis: ranks both hands normally, shows the labels on the UI, and
	/// returns the id of the lower-ranked player. Both ids must exist in players, and
	/// totalPlayersPlaying must be 2.
	/// </summary>
	public string OnTestCardsHammerMuflis(string firstPlayerId, string secondPlayerId)
		{
		// Rebuilds the shared slot lists from the two ids.
		playerCards = new List< List<StandardCard> >();
		playerCardsIndividual = new List<StandardCard> ();

			TeenPattiPlayer firstPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(firstPlayerId));
			playerCardsIndividual.AddRange (firstPlayer.player_cards);
			playerCards.Add (playerCardsIndividual);
			
			playerCardsIndividual2 = new List<StandardCard> ();
			TeenPattiPlayer secondPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(secondPlayerId));
			playerCardsIndividual2.AddRange (secondPlayer.player_cards);
			playerCards.Add (playerCardsIndividual2);
            
            // Clears all five labels before classification.
            for (int a = 0; a < winCondition.Length; a++)
            {
                winCondition[a] = WINCONDITION.NOTSET;
            }
            
            winner = string.Empty;
            
            int winningSlot = -1;
            
            // Labeling follows the fixed order trio, suited run, run, same suit, pair, high card.
            for (int i = 0; i < totalPlayersPlaying; i++)
            {
                if (checkIfTrio(i))
                {
                    winCondition[i] = WINCONDITION.TRIO;
                }
            }
            
            List< List<StandardCard> > orderByPlayerCards = new List<List< StandardCard>>();
            orderByPlayerCards.Add(playerCards[0].OrderBy(x => x.CardNumber).ToList());
            
            orderByPlayerCards.Add(playerCards[1].OrderBy(x => x.CardNumber).ToList());
            
            for (int i = 0; i < totalPlayersPlaying; i++)
            {
                if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i) && checkIfStraightRun(orderByPlayerCards[i], i))
                {
                    winCondition[i] = WINCONDITION.STRAIGHTRUN;
                }
                
            }
            
            for (int i = 0; i < totalPlayersPlaying; i++)
            {
                if (winCondition[i] == WINCONDITION.NOTSET && checkIfStraightRun(orderByPlayerCards[i], i))
                {
                    winCondition[i] = WINCONDITION.NORMALRUN;
                }
            }
            
            
            for (int i = 0; i < totalPlayersPlaying; i++)
            {
                if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i))
                {
                    winCondition[i] = WINCONDITION.COLOR;
                }
            }
            
            
            for (int i = 0; i < totalPlayersPlaying; i++)
            {
                if (winCondition[i] == WINCONDITION.NOTSET && checkIfPair(i))
                {
                    winCondition[i] = WINCONDITION.PAIR;
                }
            }
            
            for (int i = 0; i < totalPlayersPlaying; i++)
            {
                if (winCondition[i] == WINCONDITION.NOTSET)
                {
                    winCondition[i] = WINCONDITION.HIGHCARD;
                }
            }
            
            // Pushes every slot's label, including unused slots still at NOTSET.
            for (int i = 0; i < winCondition.Length; i++)
            {
                _UIManager.instance.setWinConditionText(i, winCondition[i].ToString());
            }
            
            List< List<StandardCard> > validPlayers = new List<List< StandardCard>>();
            List<int> validPlayersPosition = new List<int>();
            
            
            List< List<StandardCard> > WinningPlayers = new List<List< StandardCard>>();
            List<int> WinningPlayerPosition = new List<int>();
            
            // Counts up through the enum values until some slot holds the current one.
            int winnerCondition = 0;
            do
            {
                winnerCondition++;
                for (int i = 0; i < winCondition.Length; i++)
                {
                    if (winCondition[i] == (WINCONDITION) winnerCondition)
                    {
                        validPlayers.Add(orderByPlayerCards[i]);
                        validPlayersPosition.Add(i);
                    }
                }
            } while(validPlayers.Count == 0);
            
            WINCONDITION winConditionToCompare = (WINCONDITION) winnerCondition;
            
            int maxRank = 0, lowestBottomCard =99, count=0;
            
            // A lone hand in the best category needs no card comparison.
            if (validPlayers.Count == 1)
            {
                winner = "Player"+(validPlayersPosition[0]+1);
                winningSlot = validPlayersPosition[0];
            }
            else
            {
                switch (winConditionToCompare)
                {

                    // Trios compare on their shared number; the first slot to reach the highest
                    // number keeps the lead.
                    case WINCONDITION.TRIO :
                        
                        maxRank = 0;
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][0].CardNumber > maxRank)
                            {
                                maxRank = validPlayers[l][0].CardNumber;
                                winner = "Player"+(validPlayersPosition[l]+1);
                                winningSlot = validPlayersPosition[l];
                            }
                        }
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][0].CardNumber == maxRank)
                            {
                                WinningPlayers.Add(validPlayers[l]);
                                WinningPlayerPosition.Add(validPlayersPosition[l]);
                                count++;
                            }
                        }
                        
                        
                        break;
                        
                    // Suited runs compare the top card first.
                    case WINCONDITION.STRAIGHTRUN:
                        
                        maxRank = 0;
                        count = 0;
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber > maxRank)
                            {
                                maxRank = validPlayers[l][2].CardNumber;
                                winner = "Player" +(validPlayersPosition[l]+1);
                                winningSlot = validPlayersPosition[l];
                            }
                        }
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber == maxRank)
                            {
                                WinningPlayers.Add(validPlayers[l]);
                                WinningPlayerPosition.Add(validPlayersPosition[l]);
                                count++;
                            }
                        }
                        
                        lowestBottomCard = 99;
                        // The bottom-card key applies only when 13 is on top and several runs
                        // share it.
                        if (maxRank == 13 )
                        {
                            if(count>1)
                            {
                                for (int l=0; l<WinningPlayers.Count; l ++)
                                {
                                    if (WinningPlayers[l][0].CardNumber < lowestBottomCard  )
                                    {
                                        lowestBottomCard = WinningPlayers[l][0].CardNumber;
                                        winner = "Player" +(WinningPlayerPosition[l]+1);
                                        winningSlot = validPlayersPosition[l];
                                    }
                                }
                                WinningPlayers.Clear ();
                                WinningPlayerPosition.Clear ();
                                
                                count = 0;
                                
                                for (int l=0; l<validPlayers.Count; l ++)
                                {
                                    if((validPlayers[l][2].CardNumber == maxRank) && (validPlayers[l][0].CardNumber == lowestBottomCard) )
                                    {
                                        WinningPlayers.Add(validPlayers[l]);
                                        WinningPlayerPosition.Add(validPlayersPosition[l]);
                                        count++;
                                    }
                                }
                            }
                        }
                        
                        break;
                        
                    // Plain runs use the same two keys as suited runs.
                    case WINCONDITION.NORMALRUN :
                        
                        maxRank = 0;
                        count = 0;
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber > maxRank)
                            {
                                maxRank = validPlayers[l][2].CardNumber;
                                winner = "Player" +(validPlayersPosition[l]+1);
                                winningSlot = validPlayersPosition[l];
                            }
                        }
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber == maxRank)
                            {
                                WinningPlayers.Add(validPlayers[l]);
                                WinningPlayerPosition.Add(validPlayersPosition[l]);
                                count++;
                            }
                        }
                        
						lowestBottomCard = 99;  
						if (maxRank == 13 )
                        {
                            if(count>1)
                            {
                                for (int l=0; l<WinningPlayers.Count; l ++)
                                {
                                    if (WinningPlayers[l][0].CardNumber < lowestBottomCard )
                                    {
                                        lowestBottomCard = WinningPlayers[l][0].CardNumber;
                                        winner = "Player" +(WinningPlayerPosition[l]+1);
                                        winningSlot = validPlayersPosition[l];
                                    }
                                }
                                WinningPlayers.Clear ();
                                WinningPlayerPosition.Clear ();
                                
                                count = 0;
                                
                                for (int l=0; l<validPlayers.Count; l ++)
                                {
                                    if(validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
                                    {
                                        WinningPlayers.Add(validPlayers[l]);
                                        WinningPlayerPosition.Add(validPlayersPosition[l]);
                                        count++;
                                    }
                                }
                            }
                        }
                        
                        
                        break;
                        
                        
                    // Same-suit hands compare [2], then [1], then [0].
                    case WINCONDITION.COLOR :
                        
                        maxRank = 0;
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber > maxRank)
                            {
                                maxRank = validPlayers[l][2].CardNumber;
                                winner = "Player" +(validPlayersPosition[l]+1);
                                winningSlot = validPlayersPosition[l];
                            }
                        }
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber == maxRank)
                            {
                                WinningPlayers.Add(validPlayers[l]);
                                WinningPlayerPosition.Add(validPlayersPosition[l]);
                                count++;
                                
                            }
                        }
                        
                        if (count >1)
                        {
                            maxRank = 0;
                            for (int l=0; l<WinningPlayers.Count; l++)
                            {
                                if (WinningPlayers[l][1].CardNumber > maxRank)
                                {
                                    maxRank = WinningPlayers[l][1].CardNumber;
                                    winner = "Player" +(WinningPlayerPosition[l]+1);
                                    winningSlot = validPlayersPosition[l];
                                }
                            }
                            
                            List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
                            List<int> temporaryWinningPlayerPosition = new List<int>();
                            
                            count = 0;
                            
                            for (int l=0; l<WinningPlayers.Count; l++)
                            {
                                if (WinningPlayers[l][1].CardNumber == maxRank)
                                {
                                    temporaryWinningPlayers.Add(WinningPlayers[l]);
                                    temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
                                    count++;
                                }
                            }
                            if (count > 1)
                            {
                                maxRank = 0;
                                for (int l=0; l<temporaryWinningPlayers.Count; l++)
                                {
                                    if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
                                    {
                                        maxRank = temporaryWinningPlayers[l][0].CardNumber;
                                        winner = "Player" +(temporaryWinningPlayerPosition[l]+1);
                                        winningSlot = validPlayersPosition[l];
                                    }
                                }
                                
                                List< List<StandardCard> > temporaryWinningPlayers2 = new List<List< StandardCard>>();
                                List<int> temporaryWinningPlayerPosition2 = new List<int>();
                                
                                count = 0;
                                for (int l=0; l<temporaryWinningPlayers.Count; l++)
                                {
                                    if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
                                    {
                                        temporaryWinningPlayers2.Add(temporaryWinningPlayers[l]);
                                        temporaryWinningPlayerPosition2.Add(temporaryWinningPlayerPosition[l]);
                                        count++;
                                    }
                                }
                                
                            }
                            
                        }
                        
                        break;
                        
                        
                    // Pairs are rearranged so the paired number sits at [1] and the odd card at
                    // [0].
                    case WINCONDITION.PAIR :
                        
                        List< List<StandardCard> > calibratedValidPlayers = new List< List<StandardCard>>();
                        
                        for (int c=0; c<validPlayers.Count; c ++)
                        {
                            if (validPlayers[c][0].CardNumber == validPlayers[c][1].CardNumber)
                            {
                                calibratedValidPlayers.Add(validPlayers[c].OrderByDescending(x=>x.CardNumber).ToList() );
                            }
                            else
                            {
                                calibratedValidPlayers.Add(validPlayers[c] );
                            }
                        }
                        
                        maxRank = 0;
                        for (int l=0; l<calibratedValidPlayers.Count; l ++)
                        {
                            if (calibratedValidPlayers[l][1].CardNumber > maxRank)
                            {
                                maxRank = calibratedValidPlayers[l][1].CardNumber;
                                winner = "Player "+(validPlayersPosition[l]+1);
                                winningSlot = validPlayersPosition[l];
                                
                            }
                        }
                        
                        count = 0;
                        
                        for (int l=0; l<calibratedValidPlayers.Count; l ++)
                        {
                            if (calibratedValidPlayers[l][1].CardNumber == maxRank)
                            {
                                WinningPlayers.Add(calibratedValidPlayers[l]);
                                WinningPlayerPosition.Add(validPlayersPosition[l]);
                                count++;
                                
                            }
                        }
                        
                        if (count > 1)
                        {
                            maxRank = 0;
                            for (int l=0; l<WinningPlayers.Count; l ++)
                            {
                                if (WinningPlayers[l][0].CardNumber > maxRank)
                                {
                                    maxRank = WinningPlayers[l][0].CardNumber;
                                    winner = "Player "+(WinningPlayerPosition[l]+1);
                                    winningSlot = validPlayersPosition[l];
                                    
                                }
                            }
                            
                            count = 0;
                            for (int l=0; l<WinningPlayers.Count; l ++)
                            {
                                if (WinningPlayers[l][0].CardNumber == maxRank)
                                {
                                    count++;
                                }
                            }
                        }
                        
                        break;
                        
                        
                    // High card compares from the top card down, starting from maxRank 0.
                    case WINCONDITION.HIGHCARD :
                        
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber > maxRank)
                            {
                                maxRank = validPlayers[l][2].CardNumber;
                                winner = "Player "+(validPlayersPosition[l]+1);
                                winningSlot = validPlayersPosition[l];
                            }
                        }
                        
                        count = 0;
                        for (int l=0; l<validPlayers.Count; l ++)
                        {
                            if (validPlayers[l][2].CardNumber == maxRank)
                            {
                                WinningPlayers.Add(validPlayers[l]);
                                WinningPlayerPosition.Add(validPlayersPosition[l]);
                                count++;
                            }
                        }
                        
                        if (count > 1)
                        {
                            maxRank = 0;
                            for (int l=0; l<WinningPlayers.Count; l ++)
                            {
                                if (WinningPlayers[l][1].CardNumber > maxRank)
                                {
                                    maxRank = WinningPlayers[l][1].CardNumber;
                                    winner = "Player "+(WinningPlayerPosition[l]+1);
                                    winningSlot = validPlayersPosition[l];
                                }
                            }
                            
                            List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
                            List<int> temporaryWinningPlayerPosition = new List<int>();
                            
                            count = 0;
                            for (int l=0; l<WinningPlayers.Count; l++)
                            {
                                if (WinningPlayers[l][1].CardNumber == maxRank)
                                {
                                    temporaryWinningPlayers.Add(WinningPlayers[l]);
                                    temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
                                    count++;
                                }
                            }
                            
                            if (count > 1)
                            {
                                maxRank = 0;
                                for (int l=0; l<temporaryWinningPlayers.Count; l ++)
                                {
                                    if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
                                    {
                                        maxRank = temporaryWinningPlayers[l][0].CardNumber;
                                        winner = "Player "+(temporaryWinningPlayerPosition[l]+1);
                                        winningSlot = validPlayersPosition[l];
                                    }
                                }
                                count = 0;
                                for (int l=0; l<temporaryWinningPlayers.Count; l ++)
                                {
                                    if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
                                    {
                                        count++;
                                    }
                                }
                            }
                            
                            
                        }
                        
                        break;
                        
                }
            }
            
			// Category of the higher-ranked hand, kept for display.
			winnerCardsa = winCondition[winningSlot].ToString();
			if (winnerCardsa == "NotSet")
				winnerCardsa = "HighCard";
            
            // Reversed return: when slot 0 ranks higher, the second player's id comes back.
            if (winningSlot == 0)
                return secondPlayerId;
            else
                return firstPlayerId;
   
        }
	
	/// <summary>
	/// Points value of slot i's hand: 1 to 8 (TWO to NINE) count their face value 2 to 9, 9 to 12
	/// (TEN to KING) count 0, 13 (ACE) counts 1, and the three are summed. Example: 13, 5, 11 gives
	/// 1 + 6 + 0 = 7. With CardNumber 1-13 the total lies between 0 and 27.
	/// </summary>
	private int countAllCardsValue(int i)
	{
		// The numbers are copied into an array so the mapping below can overwrite them without
		// touching the cards.
		int[] allCardsValues = new int[3];
		allCardsValues[0] = playerCards[i][0].CardNumber;
		allCardsValues[1] = playerCards[i][1].CardNumber;
		allCardsValues[2] = playerCards[i][2].CardNumber;
		
		for (int iter = 0; iter < allCardsValues.Length; iter++)
		{
			// 9 to 12 are TEN, JACK, QUEEN and KING and score nothing.
			if(allCardsValues[iter] == 9 || allCardsValues[iter] == 10 || allCardsValues[iter] == 11 || allCardsValues[iter] == 12)
			{
				allCardsValues[iter] = 0;
			}
			else if(allCardsValues[iter] == 13)
			{
				allCardsValues[iter] = 1;
			}
			else
			{
				// 1 (TWO) to 8 (NINE) score their face value, 2 to 9.
				allCardsValues[iter] = allCardsValues[iter] + 1;
			}
		}
		// Arranges the three point values in ascending order before they are added.
		int tempValue;
		for(int m=0; m<3; m++) {
			for(int n= 0; n<3; n++)
			{
				if(allCardsValues[m]<allCardsValues[n])
				{
					tempValue = allCardsValues[m];
					allCardsValues[m] = allCardsValues[n];
					allCardsValues[n] = tempValue;
				}
			}
		}
		
		// Example: numbers 8, 8 and 1 map to 9, 9 and 2, and the total is 20.
		return allCardsValues[0] + allCardsValues[1] + allCardsValues[2];
	}
	
	/// <summary>
	/// Points showdown: the higher total from countAllCardsValue wins. Equal totals go to
	/// secondPlayerId because the comparison is strict. totalPlayersPlaying must be exactly 2,
	/// since points[1] is read and only two hands are loaded.
	/// </summary>
	public string OnTestCards999(string firstPlayerId, string secondPlayerId)
	{
		// Slot 0 is the first player and slot 1 the second, matching the comparison of points[0]
		// with points[1] below.
		playerCards = new List< List<StandardCard> >();
		
		playerCardsIndividual = new List<StandardCard> ();
		TeenPattiPlayer firstPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(firstPlayerId));
		playerCardsIndividual.AddRange (firstPlayer.player_cards);
		playerCards.Add (playerCardsIndividual);
		
		playerCardsIndividual2 = new List<StandardCard> ();
		TeenPattiPlayer secondPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(secondPlayerId));
		playerCardsIndividual2.AddRange (secondPlayer.player_cards);
		playerCards.Add (playerCardsIndividual2);
		
		// One total per seated slot; only points[0] and points[1] are compared.
		int[] points = new int[totalPlayersPlaying];
		// Each seated slot gets its total from countAllCardsValue.
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			points[i] = countAllCardsValue(i);
		}
		
		// Example: 19 points against 12 returns firstPlayerId; 12 against 19 returns
		// secondPlayerId.
		if(points[0] > points[1])
		{
			return firstPlayerId;
		}
		else
		{
			return secondPlayerId;
		}
	
    }
    
	/// <summary>
	/// Points showdown identical to OnTestCards999. The higher countAllCardsValue total wins, equal
	/// totals return secondPlayerId, and totalPlayersPlaying must be exactly 2.
	/// </summary>
	public string OnTestCardsHammer999(string firstPlayerId, string secondPlayerId)
	{
		// Rebuilds the shared slot lists so countAllCardsValue reads these two hands.
		playerCards = new List< List<StandardCard> >();
		
		playerCardsIndividual = new List<StandardCard> ();
		TeenPattiPlayer firstPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(firstPlayerId));
		playerCardsIndividual.AddRange (firstPlayer.player_cards);
		playerCards.Add (playerCardsIndividual);
		
		playerCardsIndividual2 = new List<StandardCard> ();
		TeenPattiPlayer secondPlayer = players.Find(x=>x.playerdata.uniqueid.Equals(secondPlayerId));
		playerCardsIndividual2.AddRange (secondPlayer.player_cards);
		playerCards.Add (playerCardsIndividual2);
		
		// One total per seated slot; only the first two are compared.
		int[] points = new int[totalPlayersPlaying];
		for (int i = 0; i < totalPlayersPlaying; i++)
		{
			points[i] = countAllCardsValue(i);
		}
		
		// The comparison is strict, so a tie falls to the else branch.
		if(points[0] > points[1])
		{
			return firstPlayerId;
		}
		else
		{
			return secondPlayerId;
		}
		
	}

	public void OnTestMyCards_SmallJoker(string firstPlayer)
	{
	}
	
	/// <summary>
	/// Multi-player showdown over inoutArrayList with the usual ranking and tie-breaks.
	/// totalPlayersPlaying must not exceed the list count or 5, the size of winCondition. Returns
	/// the winner's index in inoutArrayList.
	/// </summary>
	public int OnTestINOUTCards(List<TeenPattiPlayer> inoutArrayList)
	{
		// playerCards gets one copied list per entry, in list order, so slot i is always
		// inoutArrayList[i] and the returned slot is a list index.
		playerCards = new List< List<StandardCard> >();
		
		
		// Every entry is loaded, even when totalPlayersPlaying classifies fewer of them.
		for (int i = 0; i < inoutArrayList.Count; i++)
		{
			
			// A local list shadows the field of the same name, so each player gets a new list and
			// the field keeps its old value.
			List<StandardCard> playerCardsIndividual;
			playerCardsIndividual = new List<StandardCard> ();
			playerCardsIndividual.AddRange (inoutArrayList[i].player_cards);
			playerCards.Add (playerCardsIndividual);
		}
		
		List< List<StandardCard> > orderByPlayerCards = new List<List< StandardCard>>();
		
		// Every loaded hand gets a sorted copy at the same index as its slot.
		for (int i = 0; i < playerCards.Count; i++)
		{
			orderByPlayerCards.Add(playerCards[i].OrderBy(x => x.CardNumber).ToList());
			
		}
        
        // All five labels are cleared, so with fewer players the spare slots stay NOTSET.
        for (int a = 0; a < winCondition.Length; a++)
        {
            winCondition[a] = WINCONDITION.NOTSET;
        }
        
        winner = string.Empty;
        
        int winningSlot = -1;

        // Only the first totalPlayersPlaying slots are classified; later players in the list keep
        // NOTSET and never enter the comparison.
        for (int i = 0; i < totalPlayersPlaying; i++)
        {
            if (checkIfTrio(i))
            {
                winCondition[i] = WINCONDITION.TRIO;
            }
        }
        
        for (int i = 0; i < totalPlayersPlaying; i++)
        {
            if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i) && checkIfStraightRun(orderByPlayerCards[i], i))
            {
                winCondition[i] = WINCONDITION.STRAIGHTRUN;
            }
            
        }
        
        for (int i = 0; i < totalPlayersPlaying; i++)
        {
            if (winCondition[i] == WINCONDITION.NOTSET && checkIfStraightRun(orderByPlayerCards[i], i))
            {
                winCondition[i] = WINCONDITION.NORMALRUN;
            }
        }
        
        
        for (int i = 0; i < totalPlayersPlaying; i++)
        {
            if (winCondition[i] == WINCONDITION.NOTSET && checkIfSameSuit(i))
            {
                winCondition[i] = WINCONDITION.COLOR;
            }
        }
        
        
        for (int i = 0; i < totalPlayersPlaying; i++)
        {
            if (winCondition[i] == WINCONDITION.NOTSET && checkIfPair(i))
            {
                winCondition[i] = WINCONDITION.PAIR;
            }
        }
        
        // Whatever matched nothing above becomes HIGHCARD.
        for (int i = 0; i < totalPlayersPlaying; i++)
        {
            if (winCondition[i] == WINCONDITION.NOTSET)
            {
                winCondition[i] = WINCONDITION.HIGHCARD;
            }
        }
        
        // All five labels go to the UI.
        for (int i = 0; i < winCondition.Length; i++)
        {
            _UIManager.instance.setWinConditionText(i, winCondition[i].ToString());
        }

        List< List<StandardCard> > validPlayers = new List<List< StandardCard>>();
        List<int> validPlayersPosition = new List<int>();
        
        
        List< List<StandardCard> > WinningPlayers = new List<List< StandardCard>>();
        List<int> WinningPlayerPosition = new List<int>();
        
        // Counts up through the enum values to the best category present, collecting every slot
        // that holds it.
        int winnerCondition = 0;
        do
        {
            winnerCondition++;
            for (int i = 0; i < winCondition.Length; i++)
            {
                if (winCondition[i] == (WINCONDITION) winnerCondition)
                {
                    validPlayers.Add(orderByPlayerCards[i]);
                    validPlayersPosition.Add(i);
                }
            }
        } while(validPlayers.Count == 0);
        
        WINCONDITION winConditionToCompare = (WINCONDITION) winnerCondition;
        
        int maxRank = 0, lowestBottomCard =99, count=0;
        
        
        // A lone hand in the best category wins directly.
        if (validPlayers.Count == 1)
        {
            winner = "Player"+(validPlayersPosition[0]+1);
            winningSlot = validPlayersPosition[0];
        }
        else
        {
            switch (winConditionToCompare)
            {
                    
                // Trios compare on their shared number in [0].
                case WINCONDITION.TRIO :
                    
                    maxRank = 0;
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][0].CardNumber > maxRank)
                        {
                            maxRank = validPlayers[l][0].CardNumber;
                            winner = "Player"+(validPlayersPosition[l]+1);
                            winningSlot = validPlayersPosition[l];
                        }
                    }
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][0].CardNumber == maxRank)
                        {
                            WinningPlayers.Add(validPlayers[l]);
                            WinningPlayerPosition.Add(validPlayersPosition[l]);
                            count++;
                        }
                    }
                    
                    
                    break;
                    
                // Suited runs compare the top card first.
                case WINCONDITION.STRAIGHTRUN:
                    
                    maxRank = 0;
                    count = 0;
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber > maxRank)
                        {
                            maxRank = validPlayers[l][2].CardNumber;
                            winner = "Player" +(validPlayersPosition[l]+1);
                            winningSlot = validPlayersPosition[l];
                        }
                    }
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber == maxRank)
                        {
                            WinningPlayers.Add(validPlayers[l]);
                            WinningPlayerPosition.Add(validPlayersPosition[l]);
                            count++;
                        }
                    }
                    
                    lowestBottomCard = 99;
                    // The bottom-card key only when 13 is on top and shared.
                    if (maxRank == 13 )
                    {
                        if(count>1)
                        {
                            for (int l=0; l<WinningPlayers.Count; l ++)
                            {
                                if (WinningPlayers[l][0].CardNumber < lowestBottomCard  )
                                {
                                    lowestBottomCard = WinningPlayers[l][0].CardNumber;
                                    winner = "Player" +(WinningPlayerPosition[l]+1);
                                    // winningSlot is read from WinningPlayerPosition[l], the slot
                                    // paired with WinningPlayers[l], so the slot follows the hand
                                    // being compared.
                                    winningSlot = WinningPlayerPosition[l];
                                }
                            }
                            WinningPlayers.Clear ();
                            WinningPlayerPosition.Clear ();
                            
                            count = 0;
                            
                            for (int l=0; l<validPlayers.Count; l ++)
                            {
                                if((validPlayers[l][2].CardNumber == maxRank) && (validPlayers[l][0].CardNumber == lowestBottomCard) )
                                {
                                    WinningPlayers.Add(validPlayers[l]);
                                    WinningPlayerPosition.Add(validPlayersPosition[l]);
                                    count++;
                                }
                            }
                        }
                    }
                    
                    break;
                    
                // Plain runs: top card, then lowest bottom card when 13 is shared.
                case WINCONDITION.NORMALRUN :
                    
                    maxRank = 0;
                    count = 0;
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber > maxRank)
                        {
                            maxRank = validPlayers[l][2].CardNumber;
                            winner = "Player" +(validPlayersPosition[l]+1);
                            winningSlot = validPlayersPosition[l];
                        }
                    }
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber == maxRank)
                        {
                            WinningPlayers.Add(validPlayers[l]);
                            WinningPlayerPosition.Add(validPlayersPosition[l]);
                            count++;
                        }
                    }
                    
                    lowestBottomCard = 99;
                    if (maxRank == 13 )
                    {
                        if(count>1)
                        {
                            for (int l=0; l<WinningPlayers.Count; l ++)
                            {
                                if (WinningPlayers[l][0].CardNumber < lowestBottomCard )
                                {
                                    lowestBottomCard = WinningPlayers[l][0].CardNumber;
                                    winner = "Player" +(WinningPlayerPosition[l]+1);
                                    winningSlot = WinningPlayerPosition[l];
                                }
                            }
                            WinningPlayers.Clear ();
                            WinningPlayerPosition.Clear ();
                            
                            count = 0;
                            
                            for (int l=0; l<validPlayers.Count; l ++)
                            {
                                if(validPlayers[l][2].CardNumber == maxRank && validPlayers[l][0].CardNumber == lowestBottomCard)
                                {
                                    WinningPlayers.Add(validPlayers[l]);
                                    WinningPlayerPosition.Add(validPlayersPosition[l]);
                                    count++;
                                }
                            }
                        }
                    }
                    
                    
                    break;
                    
                    
                // Same-suit hands compare [2], then [1], then [0]. Example with three players:
                // 2,5,10, 4,8,10 and 3,8,10 tie on 10; 8 leaves the last two; then 4 beats 3 at
                // [0].
                case WINCONDITION.COLOR :
                    
                    maxRank = 0;
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber > maxRank)
                        {
                            maxRank = validPlayers[l][2].CardNumber;
                            winner = "Player" +(validPlayersPosition[l]+1);
                            winningSlot = validPlayersPosition[l];
                        }
                    }
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber == maxRank)
                        {
                            WinningPlayers.Add(validPlayers[l]);
                            WinningPlayerPosition.Add(validPlayersPosition[l]);
                            count++;
                            
                        }
                    }
                    
                    if (count >1)
                    {
                        maxRank = 0;
                        for (int l=0; l<WinningPlayers.Count; l++)
                        {
                            if (WinningPlayers[l][1].CardNumber > maxRank)
                            {
                                maxRank = WinningPlayers[l][1].CardNumber;
                                winner = "Player" +(WinningPlayerPosition[l]+1);
                                // The slot comes from WinningPlayerPosition, which stays in step
                                // with WinningPlayers.
                                winningSlot = WinningPlayerPosition[l];
                            }
                        }
                        
                        List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
                        List<int> temporaryWinningPlayerPosition = new List<int>();
                        
                        count = 0;
                        
                        for (int l=0; l<WinningPlayers.Count; l++)
                        {
                            if (WinningPlayers[l][1].CardNumber == maxRank)
                            {
                                temporaryWinningPlayers.Add(WinningPlayers[l]);
                                temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
                                count++;
                            }
                        }
                        if (count > 1)
                        {
                            maxRank = 0;
                            for (int l=0; l<temporaryWinningPlayers.Count; l++)
                            {
                                if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
                                {
                                    maxRank = temporaryWinningPlayers[l][0].CardNumber;
                                    winner = "Player" +(temporaryWinningPlayerPosition[l]+1);
                                    // The slot comes from temporaryWinningPlayerPosition, paired
                                    // with the hand at the same index.
                                    winningSlot = temporaryWinningPlayerPosition[l];
                                }
                            }
                            
                            List< List<StandardCard> > temporaryWinningPlayers2 = new List<List< StandardCard>>();
                            List<int> temporaryWinningPlayerPosition2 = new List<int>();
                            
                            count = 0;
                            for (int l=0; l<temporaryWinningPlayers.Count; l++)
                            {
                                if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
                                {
                                    temporaryWinningPlayers2.Add(temporaryWinningPlayers[l]);
                                    temporaryWinningPlayerPosition2.Add(temporaryWinningPlayerPosition[l]);
                                    count++;
                                }
                            }
                            
                        }
                        
                    }
                    
                    break;
                    
                    
                // Pairs are rearranged so [1] is the paired number and [0] the odd card, then
                // compared on the pair and then on the odd card.
                case WINCONDITION.PAIR :
                    
                    List< List<StandardCard> > calibratedValidPlayers = new List< List<StandardCard>>();
                    
                    for (int c=0; c<validPlayers.Count; c ++)
                    {
                        // Sorted 6,6,13 becomes 13,6,6; sorted 2,11,11 is left unchanged.
                        if (validPlayers[c][0].CardNumber == validPlayers[c][1].CardNumber)
                        {
                            calibratedValidPlayers.Add(validPlayers[c].OrderByDescending(x=>x.CardNumber).ToList());
                        }
                        else
                        {
                            calibratedValidPlayers.Add(validPlayers[c]);
                        }
                    }
                    
                    maxRank = 0;
                    for (int l=0; l<calibratedValidPlayers.Count; l ++)
                    {
                        if (calibratedValidPlayers[l][1].CardNumber > maxRank)
                        {
                            maxRank = calibratedValidPlayers[l][1].CardNumber;
                            winner = "Player "+(validPlayersPosition[l]+1);
                            winningSlot = validPlayersPosition[l];

                        }
                    }
                    
                    count = 0;
                    
                    for (int l=0; l<calibratedValidPlayers.Count; l ++)
                    {
                        if (calibratedValidPlayers[l][1].CardNumber == maxRank)
                        {
                            WinningPlayers.Add(calibratedValidPlayers[l]);
                            WinningPlayerPosition.Add(validPlayersPosition[l]);
                            count++;

                        }
                    }
                    
                    if (count > 1)
                    {
                        maxRank = 0;
                        for (int l=0; l<WinningPlayers.Count; l ++)
                        {
                            if (WinningPlayers[l][0].CardNumber > maxRank)
                            {
                                maxRank = WinningPlayers[l][0].CardNumber;
                                winner = "Player "+(WinningPlayerPosition[l]+1);
                                // The slot is read from the list that stays in step with
                                // WinningPlayers.
                                winningSlot = WinningPlayerPosition[l];

                            }
                        }
                        
                        count = 0;
                        for (int l=0; l<WinningPlayers.Count; l ++)
                        {
                            if (WinningPlayers[l][0].CardNumber == maxRank)
                            {
                                count++;
                            }
                        }
                    }
                    
                    break;
                    
                    
                // High card compares [2], then [1], then [0].
                case WINCONDITION.HIGHCARD :
                    
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber > maxRank)
                        {
                            maxRank = validPlayers[l][2].CardNumber;
                            winner = "Player "+(validPlayersPosition[l]+1);
                            winningSlot = validPlayersPosition[l];
                        }
                    }
                    
                    count = 0;
                    for (int l=0; l<validPlayers.Count; l ++)
                    {
                        if (validPlayers[l][2].CardNumber == maxRank)
                        {
                            WinningPlayers.Add(validPlayers[l]);
                            WinningPlayerPosition.Add(validPlayersPosition[l]);
                            count++;
                        }
                    }

					if (count > 1)
                    {
                        maxRank = 0;
                        for (int l=0; l<WinningPlayers.Count; l ++)
                        {
                            if (WinningPlayers[l][1].CardNumber > maxRank)
                            {
                                maxRank = WinningPlayers[l][1].CardNumber;
                                winner = "Player "+(WinningPlayerPosition[l]+1);
                                // The slot follows the tied hand at the same index.
                                winningSlot = WinningPlayerPosition[l];
                            }
                        }

						List< List<StandardCard> > temporaryWinningPlayers = new List<List< StandardCard>>();
						List<int> temporaryWinningPlayerPosition = new List<int>();
                        
                        count = 0;
						for (int l=0; l<WinningPlayers.Count; l++)
						{
							if (WinningPlayers[l][1].CardNumber == maxRank)
							{
								temporaryWinningPlayers.Add(WinningPlayers[l]);
								temporaryWinningPlayerPosition.Add(WinningPlayerPosition[l]);
								count++;
							}
						}
						
						if (count > 1)
                        {
                            maxRank = 0;
							for (int l=0; l<temporaryWinningPlayers.Count; l ++)
							{
								if (temporaryWinningPlayers[l][0].CardNumber > maxRank)
								{
									maxRank = temporaryWinningPlayers[l][0].CardNumber;
									winner = "Player "+(temporaryWinningPlayerPosition[l]+1);
									// The slot follows the hand compared at [0].
									winningSlot = temporaryWinningPlayerPosition[l];
								}
							}
                            count = 0;
                            for (int l=0; l<temporaryWinningPlayers.Count; l ++)
                            {
                                if (temporaryWinningPlayers[l][0].CardNumber == maxRank)
                                {
                                    count++;
                                }
                            }
                        }
                        
                        
                    }
                    
                    break;
                    
            }
        }

		// Names the winner's category.
		winnerCardsa = winCondition[winningSlot].ToString();
		if (winnerCardsa == "NotSet")
			winnerCardsa = "HighCard";

		// Slot numbers equal list indexes, so the winning slot is the player's index.
		return winningSlot;
	}
	
	
	
	/// <summary>
	/// Stores one replacement choice. position becomes replaceposition, suit becomes currentsuit,
	/// and cardnumberrank from 1 to 13 becomes TWO to ACE in cardrank. A number outside 1 to 13
	/// leaves cardrank as it was. The three fields are overwritten on every call, so only the
	/// latest call's choice remains.
	/// </summary>
	private void CardReplaceCalled(int zeroth, int position, SUIT suit, int cardnumberrank, string nameofcard)
	{
		Debug.Log("### Card Number Rank "+cardnumberrank);
		
		Debug.Log("Card Number Rank "+cardnumberrank);
		// Index into the dealt hand of the card to be replaced.
		replaceposition = position;
		currentsuit = suit;
		// Each test stands on its own and at most one matches. Example: 9 sets TEN and 13 sets
		// ACE.
		if (cardnumberrank == 1)
			cardrank = CARDRANK.TWO;
		if (cardnumberrank == 2)
			cardrank = CARDRANK.THREE;
		if (cardnumberrank == 3)
			cardrank = CARDRANK.FOUR;
		if (cardnumberrank == 4)
			cardrank = CARDRANK.FIVE;
		if (cardnumberrank == 5)
			cardrank = CARDRANK.SIX;
		if (cardnumberrank == 6)
			cardrank = CARDRANK.SEVEN;
		if (cardnumberrank == 7)
			cardrank = CARDRANK.EIGHT;
		if (cardnumberrank == 8)
			cardrank = CARDRANK.NINE;
		if (cardnumberrank == 9)
			cardrank = CARDRANK.TEN;
		if (cardnumberrank == 10)
			cardrank = CARDRANK.JACK;
		if (cardnumberrank == 11)
			cardrank = CARDRANK.QUEEN;
		if (cardnumberrank == 12)
			cardrank = CARDRANK.KING;
		if (cardnumberrank == 13)
			cardrank = CARDRANK.ACE;
		
	}
	
	/// <summary>
	/// Converts a card number from 1 to 13 into TWO to ACE, writes the cardrank field, and returns
	/// it. Outside 1 to 13 nothing matches and the last stored cardrank is returned, so the result
	/// then depends on earlier calls. Example: 12 gives KING.
	/// </summary>
	public CARDRANK getCardRank(int cardnumberrank){
		if (cardnumberrank == 1)
			cardrank = CARDRANK.TWO;
		if (cardnumberrank == 2)
			cardrank = CARDRANK.THREE;
		if (cardnumberrank == 3)
			cardrank = CARDRANK.FOUR;
		if (cardnumberrank == 4)
			cardrank = CARDRANK.FIVE;
		if (cardnumberrank == 5)
			cardrank = CARDRANK.SIX;
		if (cardnumberrank == 6)
			cardrank = CARDRANK.SEVEN;
		if (cardnumberrank == 7)
			cardrank = CARDRANK.EIGHT;
		if (cardnumberrank == 8)
			cardrank = CARDRANK.NINE;
		if (cardnumberrank == 9)
			cardrank = CARDRANK.TEN;
		if (cardnumberrank == 10)
			cardrank = CARDRANK.JACK;
		if (cardnumberrank == 11)
			cardrank = CARDRANK.QUEEN;
		if (cardnumberrank == 12)
			cardrank = CARDRANK.KING;
		if (cardnumberrank == 13)
			cardrank = CARDRANK.ACE;
		
		// The field is returned, so callers get the new rank when the number was in range.
		return cardrank;
	}
	
	/// <summary>
	/// Same record as CardReplaceCalled, but the numbers are shifted down by one: 0 gives TWO and
	/// 12 gives ACE. Values outside 0 to 12 leave cardrank unchanged.
	/// </summary>
	private void AK47CardReplaceCalled(int zeroth, int position, SUIT suit, int cardnumberrank, string nameofcard)
	{
		replaceposition = position;
		currentsuit = suit;
		// Example: 8 gives TEN here, where CardReplaceCalled gives NINE for the same number.
		if (cardnumberrank == 0)
			cardrank = CARDRANK.TWO;
		if (cardnumberrank == 1)
			cardrank = CARDRANK.THREE;
		if (cardnumberrank == 2)
			cardrank = CARDRANK.FOUR;
		if (cardnumberrank == 3)
			cardrank = CARDRANK.FIVE;
		if (cardnumberrank == 4)
			cardrank = CARDRANK.SIX;
		if (cardnumberrank == 5)
			cardrank = CARDRANK.SEVEN;
		if (cardnumberrank == 6)
			cardrank = CARDRANK.EIGHT;
		if (cardnumberrank == 7)
			cardrank = CARDRANK.NINE;
		if (cardnumberrank == 8)
			cardrank = CARDRANK.TEN;
		if (cardnumberrank == 9)
			cardrank = CARDRANK.JACK;
		if (cardnumberrank == 10)
			cardrank = CARDRANK.QUEEN;
		if (cardnumberrank == 11)
			cardrank = CARDRANK.KING;
		if (cardnumberrank == 12)
			cardrank = CARDRANK.ACE;
		
	}



	/// <summary>
	/// Picks one replacement card for a three-card hand and reports it only through
	/// CardReplaceCalled, that is through replaceposition, currentsuit and cardrank. With islower
	/// false the highest card is replaced and the two lower ones decide the target. With islower
	/// true the lowest is replaced and the two higher ones decide. Targets are tried in the order
	/// trio, suited run, run, same suit, pair, and the first that fits returns.
	/// </summary>
	public void HighJokerCardReplacement(List<StandardCard> hand, bool islower)
	{
		// playerCards is replaced, so any hands loaded by an earlier comparison are gone after
		// this call.
		playerCards = new List< List<StandardCard> >();

		playerCardsIndividual = new List<StandardCard> ();
		// The hand list itself becomes slot 0, so every index reported back points into hand in
		// its dealt order.
		playerCards.Add (hand);
		
		// The sorted copy decides which card is replaced and what it becomes; the dealt list only
		// supplies the index reported back.
		List<List<StandardCard>> orderByPlayerCards = new List<List< StandardCard>>();
		orderByPlayerCards.Add(playerCards[0].OrderBy(x => x.CardNumber).ToList());


		// Replace the highest card: the two lower sorted cards are the ones kept.
		if (islower == false)
		{
			// The two lower cards are equal, so the top card takes their number and keeps its own
			// suit, making a trio. Example: 5,5,11 turns the 11 into 5.
			if (orderByPlayerCards[0][0].CardNumber == orderByPlayerCards[0][1].CardNumber) {
				
				// Finds where the replaced card sits in the dealt hand through EqualOtherCard; if
				// none matches, index 0 is reported.
				int j = 0;
				if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
					j = 0;
				} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
					j = 1;
				} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
					j = 2;
				}
				
				// The number comes from the middle sorted card, one of the equal pair.
				CardReplaceCalled (0,j , orderByPlayerCards[0][2].Suit, orderByPlayerCards[0][1].CardNumber, orderByPlayerCards[0][2].StandardCardID);
				return;
				
			} else
			{
				
				// The two kept cards share a suit, so a suited run in that suit is tried before
				// anything else.
				if (orderByPlayerCards [0] [0].Suit == orderByPlayerCards [0] [1].Suit)
				{
					
					// Kept cards one apart can be extended into a run.
					if (orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 1
					    || orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][2].CardNumber == 12)
					{
						// Kept 1 and 2 are completed with 13, giving the wrapped 1,2,13 in their
						// suit.
						if (orderByPlayerCards[0][1].CardNumber == 2 && orderByPlayerCards[0][0].CardNumber == 1)
						{
							
							int k = 0;
							if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
								k = 0;
							} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
								k = 1;
							} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
								k = 2;
							}

							CardReplaceCalled(0,k, orderByPlayerCards[0][1].Suit, 13, orderByPlayerCards[0][2].StandardCardID);
							return;
						}
						
						
						// Index of the replaced card for the upward extension below.
						int t1 = 0;
						if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
							t1 = 0;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
							t1 = 1;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
							t1 = 2;
						}
						
						// Extends upward in the middle card's suit, e.g. 5,6 takes 7; 12,13 takes 11.
						CardReplaceCalled(0, t1 , orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][1].CardNumber == 13 ? orderByPlayerCards[0][0].CardNumber - 1 : orderByPlayerCards[0][1].CardNumber + 1, orderByPlayerCards[0][2].StandardCardID);
						
						return;
					}
					else if (orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 2)
					{
						
						// Kept cards two apart: the gap is filled with the number between, in the
						// middle card's suit. Example: 5 and 7 take 6.
						int t2 = 0;
						if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
							t2 = 0;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
							t2 = 1;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
							t2 = 2;
						}
						
						// The middle card minus one is the missing number in the gap.
						CardReplaceCalled(0, t2, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][1].CardNumber - 1, orderByPlayerCards[0][2].StandardCardID);
						
						return;
					} else if (orderByPlayerCards[0][1].CardNumber == 13 && orderByPlayerCards[0][0].CardNumber == 2)
					{
						
						// Kept 2 and 13 are completed downward with 1, giving 1,2,13.
						int t3 = 0;
						if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
							t3 = 0;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
							t3 = 1;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
							t3 = 2;
						}
						
						// The lower kept card minus one gives 1 here.
						CardReplaceCalled(0, t3, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][0].CardNumber - 1, orderByPlayerCards[0][2].StandardCardID);
						
						return;
					}
					
				}
				
				
				
				// The same run rules without the suit test, so the result is a plain run; the new
				// card still takes the middle card's suit.
				if (orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 1
				    || orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][2].CardNumber == 12)
				{
					// Kept 1 and 2 take 13.
					if (orderByPlayerCards[0][1].CardNumber == 2 && orderByPlayerCards[0][0].CardNumber == 1)
					{
						
						int t4 = 0;
						if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
							t4 = 0;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
							t4 = 1;
						} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
							t4 = 2;
						}
						
						CardReplaceCalled(0, t4, orderByPlayerCards[0][1].Suit, 13, orderByPlayerCards[0][2].StandardCardID);
						
						return;
					}
					
					
					// Index for the plain-run extension below.
					int t5 = 0;
					if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
						t5 = 0;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
						t5 = 1;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
						t5 = 2;
					}
					
					// Extends upward, e.g. 8,9 takes 10; 12,13 takes 11.
					CardReplaceCalled(0, t5, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][1].CardNumber == 13 ? orderByPlayerCards[0][0].CardNumber - 1 : orderByPlayerCards[0][1].CardNumber + 1, orderByPlayerCards[0][2].StandardCardID);
					
					return;
				}
				else if (orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 2)
				{
					// Gap of two filled with the number between; for example 9 and 11 take 10.
					int t6 = 0;
					if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
						t6 = 0;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
						t6 = 1;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
						t6 = 2;
					}
					
					CardReplaceCalled(0, t6, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][1].CardNumber - 1, orderByPlayerCards[0][2].StandardCardID);
					
					return;
					
				} else if (orderByPlayerCards[0][1].CardNumber == 13 && orderByPlayerCards[0][0].CardNumber == 2)
				{
					// Kept 2 and 13 take 1.
					int t7 = 0;
					if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
						t7 = 0;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
						t7 = 1;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
						t7 = 2;
					}
					
					CardReplaceCalled(0, t7, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][0].CardNumber - 1, orderByPlayerCards[0][2].StandardCardID);
					
					return;
					
					
				}
				
				
				// No run can be made: two kept cards of one suit take the highest number still
				// free in that suit, 13, or 12 when one of them already is 13. Example: 4 and 9 of
				// one suit take 13; 6 and 13 take 12.
				if (orderByPlayerCards[0][1].Suit == orderByPlayerCards[0][0].Suit)
				{
					
					int k =0;
					if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
						k = 0;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
						k = 1;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
						k = 2;
					}
					
					// A kept 13 means the ACE is taken, so KING is used instead.
					if (orderByPlayerCards[0][1].CardNumber == 13 || orderByPlayerCards[0][0].CardNumber == 13)
					{
						CardReplaceCalled(0, k, orderByPlayerCards[0][1].Suit, 12, orderByPlayerCards[0][2].StandardCardID);
					}
					else
					{
						CardReplaceCalled(0, k, orderByPlayerCards[0][1].Suit, 13, orderByPlayerCards[0][2].StandardCardID);
					}
					
					
					return;
					
				}
				else if (orderByPlayerCards[0][1].CardNumber > orderByPlayerCards[0][0].CardNumber)
				{
					
					// Last option: the replaced card copies the higher kept card's number, keeping
					// its own suit, which makes a pair with it. Example: kept 3 and 8 give 8.
					int l =0;
					if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
						l = 0;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
						l = 1;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
						l = 2;
					}
					
					
					Debug.Log("return from pair if>>>>>  "+playerCards[0][0].CardNumber);
					// The suit is the replaced card's own, so only its number changes.
					CardReplaceCalled(0, l, orderByPlayerCards[0][2].Suit, orderByPlayerCards[0][1].CardNumber, orderByPlayerCards[0][2].StandardCardID);
					Debug.Log("value of j: "+l);
					
					return;
					
				}
				else
				{
					
					// Uses the lower kept card's number, with the replaced card's suit.
					int m = 0;
					if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [0])) {
						m = 0;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [1])) {
						m = 1;
					} else if (orderByPlayerCards[0][2].EqualOtherCard (playerCards [0] [2])) {
						m = 2;
					}
					
					
					// The pair is formed with the lower kept card.
					CardReplaceCalled(0, m, orderByPlayerCards[0][2].Suit, orderByPlayerCards[0][0].CardNumber, orderByPlayerCards[0][2].StandardCardID);
					
					Debug.Log("ELSE from pair  ########## "+playerCards[0][1].CardNumber);
					
					return;
				}
				
				
			}
		}

		//HIGHJOKER
		if (islower == true)
		{
			// Equal upper cards make a trio: the low card takes their number and keeps its suit.
			// Example: 2,9,9 turns the 2 into 9.
			if (orderByPlayerCards[0][1].CardNumber == orderByPlayerCards[0][2].CardNumber) {
				
				// Finds the dealt index of the lowest sorted card, the one being replaced.
				int j = 0;
				if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
					j = 0;
				} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
					j = 1;
				} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
					j = 2;
				}
				
				// The number comes from one of the equal upper cards.
				CardReplaceCalled(0, j, orderByPlayerCards[0][0].Suit, orderByPlayerCards[0][1].CardNumber, orderByPlayerCards[0][0].StandardCardID);
				return;
				
			} else
			{
				
				// Upper cards of one suit: a suited run is tried first.
				if (orderByPlayerCards[0][1].Suit == orderByPlayerCards[0][2].Suit) {
					
					// A difference of 11 between the upper cards covers 2 with 13 and 1 with 12,
					// as well as the consecutive case.
					if (orderByPlayerCards[0][2].CardNumber - orderByPlayerCards[0][1].CardNumber == 1 ||
					    orderByPlayerCards[0][2].CardNumber - orderByPlayerCards[0][1].CardNumber == 11) {
						// Kept 1 and 2 take 13.
						if (orderByPlayerCards[0][2].CardNumber == 2 && orderByPlayerCards[0][1].CardNumber == 1) {
							
							int j = 0;
							if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
								j = 0;
							} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
								j = 1;
							} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
								j = 2;
							}
							
							CardReplaceCalled(0, j, orderByPlayerCards[0][1].Suit, 13, orderByPlayerCards[0][0].StandardCardID);
							return;
						}
						
						// Index for the extension below.
						int j1 = 0;
						if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
							j1 = 0;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
							j1 = 1;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
							j1 = 2;
						}
						
						// Extends upward from the top card, e.g. 6,7 takes 8; 12,13 takes 11 and 2,13 takes 1.
						CardReplaceCalled(0, j1, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][2].CardNumber == 13 ? orderByPlayerCards[0][1].CardNumber - 1 : orderByPlayerCards[0][2].CardNumber + 1, orderByPlayerCards[0][0].StandardCardID);
						
						return;
					} else if (orderByPlayerCards[0][2].CardNumber - orderByPlayerCards[0][1].CardNumber == 2) {
						
						// Upper cards two apart: the number between them fills the gap, in the
						// middle card's suit.
						int j2 = 0;
						if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
							j2 = 0;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
							j2 = 1;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
							j2 = 2;
						}
						
						CardReplaceCalled(0, j2, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][2].CardNumber - 1, orderByPlayerCards[0][0].StandardCardID);
						
						return;
					} else if (orderByPlayerCards[0][2].CardNumber == 13 && orderByPlayerCards[0][1].CardNumber == 2) {
						
						// Kept 2 and 13 take 1.
						int j3 = 0;
						if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
							j3 = 0;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
							j3 = 1;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
							j3 = 2;
						}
						
						CardReplaceCalled(0, j3, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][1].CardNumber - 1, orderByPlayerCards[0][0].StandardCardID);
						return;
					}
					
				}
				
				
				// The same run rules without the suit test give a plain run; the new card still
				// takes the middle card's suit.
				if (orderByPlayerCards[0][2].CardNumber - orderByPlayerCards[0][1].CardNumber == 1 || 					    orderByPlayerCards[0][2].CardNumber - orderByPlayerCards[0][1].CardNumber == 11) {
					if (orderByPlayerCards[0][2].CardNumber == 2 && orderByPlayerCards[0][1].CardNumber == 1) {
						
						int j = 0;
						if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
							j = 0;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
							j = 1;
						} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
							j = 2;
						}
						
						CardReplaceCalled(0, j, orderByPlayerCards[0][1].Suit, 13, orderByPlayerCards[0][0].StandardCardID);
						return;
					}
					
					// Index for the plain-run extension below.
					int j4 = 0;
					if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
						j4 = 0;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
						j4 = 1;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
						j4 = 2;
					}
					
					// Extends upward, e.g. 9,10 takes 11; 12,13 takes 11 and 2,13 takes 1.
					CardReplaceCalled(0, j4, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][2].CardNumber == 13 ? orderByPlayerCards[0][1].CardNumber - 1 : orderByPlayerCards[0][2].CardNumber + 1, orderByPlayerCards[0][0].StandardCardID);
					
					return;
				} else if (orderByPlayerCards[0][2].CardNumber - orderByPlayerCards[0][1].CardNumber == 2) {
					// Gap of two filled with the number between; for example 4 and 6 take 5.
					int j5 = 0;
					if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
						j5 = 0;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
						j5 = 1;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
						j5 = 2;
					}
					
					CardReplaceCalled(0, j5, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][2].CardNumber - 1, orderByPlayerCards[0][0].StandardCardID);
					
					return;
					
				} else if (orderByPlayerCards[0][2].CardNumber == 13 && orderByPlayerCards[0][1].CardNumber == 2) {
					// Kept 2 and 13 take 1.
					int j6 = 0;
					if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
						j6 = 0;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
						j6 = 1;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
						j6 = 2;
					}
					
					CardReplaceCalled(0, j6, orderByPlayerCards[0][1].Suit, orderByPlayerCards[0][1].CardNumber - 1, orderByPlayerCards[0][0].StandardCardID);
					
					return;
					
					
				}
				
				
				// No run: upper cards of one suit take 13 in that suit, or 12 when one of them
				// already is 13. Example: 6 and 10 of one suit take 13; 9 and 13 take 12.
				if (orderByPlayerCards[0][1].Suit == orderByPlayerCards[0][2].Suit) {
					
					int j7 = 0;
					if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
						j7 = 0;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
						j7 = 1;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
						j7 = 2;
					}
					
					// A kept 13 means the ACE is taken, so KING is used.
					if (orderByPlayerCards[0][1].CardNumber == 13 || orderByPlayerCards[0][2].CardNumber == 13) {
						CardReplaceCalled(0, j7, orderByPlayerCards[0][1].Suit, 12, orderByPlayerCards[0][0].StandardCardID);
					} else {
						CardReplaceCalled(0, j7, orderByPlayerCards[0][1].Suit, 13, orderByPlayerCards[0][0].StandardCardID);
					}
					
					return;
					
				}
				else if (orderByPlayerCards[0][1].CardNumber > orderByPlayerCards[0][2].CardNumber) {
					int j8 = 0;
					if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
						j8 = 0;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
						j8 = 1;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
						j8 = 2;
					}
					
					CardReplaceCalled(0, j8, orderByPlayerCards[0][0].Suit, orderByPlayerCards[0][1].CardNumber, orderByPlayerCards[0][2].StandardCardID);
					
					return;
					
				}
				else
				{
					
					// Last option: the low card pairs with the top card, taking its number and
					// keeping its own suit. Example: 3,6,11 with the 3 replaced gives 11.
					int j9 = 0;
					if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [0])) {
						j9 = 0;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [1])) {
						j9 = 1;
					} else if (orderByPlayerCards[0][0].EqualOtherCard (playerCards [0] [2])) {
						j9 = 2;
					}
					
					Debug.Log("return from pair else"+j9);
					// The number comes from the highest sorted card.
					CardReplaceCalled(0, j9, orderByPlayerCards[0][0].Suit, orderByPlayerCards[0][2].CardNumber, orderByPlayerCards[0][0].StandardCardID);
					
					return;
					
				}
				
				
			}
		}
		
	}
	
	/// <summary>
	/// Rewrites a hand in which cards numbered 3, 6, 12 or 13, that is FOUR, SEVEN, KING or ACE by
	/// getCardRank's mapping, are replaced by other cards. Results go into outputards in dealt
	/// order, and hand itself is not changed. Cases run from the most such cards to the fewest: all
	/// three, then any two by dealt position, then one by sorted position. Each case returns as
	/// soon as it writes.
	/// </summary>
	public void OnTestMyCards_AK47(List<StandardCard> hand)
	{
		
		// outputards is a new list on every call, so earlier results are dropped.
		outputards = new List<StandardCard> ();
		playerCards = new List< List< StandardCard> >();
		
		// outputards starts as a copy of the dealt order. Only its replaced slots change, so
		// hand keeps the dealt cards.
		outputards.AddRange (hand);
		// hand becomes slot 0, so dealt indexes found below point into both hand and outputards.
		playerCardsIndividual = new List<StandardCard> ();
		playerCards.Add (hand);
		
		List<List<StandardCard>> orderByPlayerCards = new List<List< StandardCard>>();
		// The sorted copy decides the target card when only one card is replaced.
		orderByPlayerCards.Add(playerCards[0].OrderBy(x => x.CardNumber).ToList());
		
		
		// All three cards are in the set, so the result is the ACE of CLUB, DIAMOND and HEART, a
		// trio of aces.
		if(playerCards [0] [0].CardNumber == 3 || playerCards [0] [0].CardNumber == 6 || playerCards [0] [0].CardNumber == 12 || playerCards [0] [0].CardNumber ==13)
		{
			if(playerCards [0] [1].CardNumber == 3 || playerCards [0] [1].CardNumber == 6 || playerCards [0] [1].CardNumber == 12 || playerCards [0] [1].CardNumber ==13)
			{
				if(playerCards [0] [2].CardNumber == 3 || playerCards [0] [2].CardNumber == 6 || playerCards [0] [2].CardNumber == 12 || playerCards [0] [2].CardNumber ==13)
				{
					// The three CardReplaceCalled calls overwrite the same fields, so the fields
					// end up holding position 2, HEART and ACE.
					CardReplaceCalled (0,0, SUIT.CLUB, 13, playerCards [0] [0].StandardCardID);
					CardReplaceCalled (0,1, SUIT.DIAMOND, 13, playerCards [0] [1].StandardCardID);
					CardReplaceCalled (0,2, SUIT.HEART, 13, playerCards [0] [2].StandardCardID);
					// The result cards are new objects in fixed suits, whatever suits were dealt.
					outputards [0] = new StandardCard (SUIT.CLUB, CARDRANK.ACE, true);
					outputards [1] = new StandardCard (SUIT.DIAMOND, CARDRANK.ACE, true);
					outputards [2] = new StandardCard (SUIT.HEART, CARDRANK.ACE, true);
					Debug.Log("all 3 r have to change");
					return;
				}
			}
		}
		
		
		
		// Cards at dealt positions 0 and 1 are both in the set: both take the third card's number
		// and keep their suits, making a trio. Example: 3,12,9 becomes 9,9,9 in the original
		// suits.
		if(playerCards [0] [0].CardNumber == 3 || playerCards [0] [0].CardNumber == 6 || playerCards [0] [0].CardNumber == 12 || playerCards [0] [0].CardNumber ==13)
		{
			if(playerCards [0] [1].CardNumber == 3 || playerCards [0] [1].CardNumber == 6 || playerCards [0] [1].CardNumber == 12 || playerCards [0] [1].CardNumber ==13)
			{
				// The replace fields end on the second call, position 1.
				CardReplaceCalled (0,0, playerCards [0] [0].Suit, playerCards [0] [2].CardNumber, playerCards [0] [0].StandardCardID);
				CardReplaceCalled (0,1, playerCards [0] [1].Suit, playerCards[0][2].CardNumber, playerCards [0] [1].StandardCardID);
				
				// getCardRank turns the third card's number into its rank for both new cards.
				outputards [0] = new StandardCard (playerCards[0][0].Suit, getCardRank(playerCards[0][2].CardNumber), true);
				outputards [1] = new StandardCard (playerCards[0][1].Suit, getCardRank(playerCards[0][2].CardNumber),true);
				Debug.Log("1-2 r changed");
				Debug.Log("value: "+playerCards[0][2].CardNumber);
				return;
			}
		}
		
		
		
		
		
		// Positions 0 and 2 take position 1's number. This block and the next write only
		// outputards and do not call CardReplaceCalled.
		if(playerCards [0] [0].CardNumber == 3 || playerCards [0] [0].CardNumber == 6 || playerCards [0] [0].CardNumber == 12 || playerCards [0] [0].CardNumber ==13)
		{
			if(playerCards [0] [2].CardNumber == 3 || playerCards [0] [2].CardNumber == 6 || playerCards [0] [2].CardNumber == 12 || playerCards [0] [2].CardNumber ==13)
			{
				// Example: 6,10,13 becomes 10,10,10 in the original suits.
				outputards [0] = new StandardCard (playerCards[0][0].Suit, getCardRank(playerCards[0][1].CardNumber),true);
				outputards [2] = new StandardCard (playerCards[0][2].Suit, getCardRank(playerCards[0][1].CardNumber), true);
				Debug.Log("value: "+playerCards[0][1].CardNumber);
				return;
			}
		}
		
		
		
		
		// Positions 1 and 2 take position 0's number, making a trio.
		if(playerCards [0] [1].CardNumber == 3 || playerCards [0] [1].CardNumber == 6 || playerCards [0] [1].CardNumber == 12 || playerCards [0] [1].CardNumber ==13)
		{
			if(playerCards [0] [2].CardNumber == 3 || playerCards [0] [2].CardNumber == 6 || playerCards [0] [2].CardNumber == 12 || playerCards [0] [2].CardNumber ==13)
			{
				outputards [1] = new StandardCard (playerCards[0][1].Suit, getCardRank(playerCards[0][0].CardNumber),true);
				outputards [2] = new StandardCard (playerCards[0][2].Suit, getCardRank(playerCards[0][0].CardNumber), true);
				Debug.Log("value: "+playerCards[0][0].CardNumber);
				return;
			}
		}
		
		
		
		
		// From here at most one dealt card is in the set. If it is the lowest sorted card, it is
		// replaced using the two higher cards, in the same order of attempts as
		// HighJokerCardReplacement with islower true.
		if(orderByPlayerCards [0] [0].CardNumber == 3 || orderByPlayerCards [0] [0].CardNumber == 6 || orderByPlayerCards [0] [0].CardNumber == 12 || orderByPlayerCards [0] [0].CardNumber ==13)
		{
			
			// The two other cards are equal, so the replaced card takes their number with its own
			// suit, making a trio.
			if(orderByPlayerCards [0] [1].CardNumber == orderByPlayerCards [0] [2].CardNumber)
			{
				// Dealt index of the lowest sorted card, the one that changes.
				int i = 0;
				if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
				{
					i = 0;
				}
				else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
				{
					i = 1;
				}
				else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
				{
					i = 2;
				}
				
				// Example: 3,8,8 becomes 8,8,8, with the former 3 keeping its suit.
				outputards [i] = new StandardCard(orderByPlayerCards[0][0].Suit, getCardRank(orderByPlayerCards[0][1].CardNumber), true);
				Debug.Log("Val : "+orderByPlayerCards[0][1].CardNumber);
				return;
				
			}
			else
			{
				// The two higher cards share a suit, so a suited run is tried first.
				if(orderByPlayerCards [0] [1].Suit == orderByPlayerCards [0] [2].Suit)
				{
					// The higher cards are consecutive, or 11 apart as with 2 and 13.
					if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [1].CardNumber == 1 ||
					   orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [1].CardNumber == 11)
					{
						if(orderByPlayerCards [0] [2].CardNumber ==2 && orderByPlayerCards [1][0].CardNumber ==1)
						{
							
							int i = 0;
							if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
							{
								i = 0;
							}
							else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
							{
								i = 1;
							}
							else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
							{
								i = 2;
							}
							
							Debug.Log("return from stright run if");
							outputards[i] = new StandardCard(playerCards[0][1].Suit, getCardRank(13), true);
							Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : "+orderByPlayerCards[0][1].CardNumber);
							return;
							
						}
						
						// Index of the card that receives the number above the top kept card.
						int j = 0;
						if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						Debug.Log("return from stright run inner else");
						// The replaced card takes one above the top kept card, in the middle
						// card's suit. Example: kept 7 and 8 give 9.
						outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit,getCardRank(orderByPlayerCards[0][2].CardNumber + 1), true);
						Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : "+(orderByPlayerCards[0][2].CardNumber + 1));
						return;
						
					}
					else if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [1].CardNumber == 2)
					{
						
						// Kept cards two apart: the gap is filled.
						int j = 0;
						if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						Debug.Log("return from stright  run else");
						// Example: kept 8 and 10 give 9.
						outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit,getCardRank(orderByPlayerCards[0][2].CardNumber - 1), true);
						Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : "+(orderByPlayerCards[0][2].CardNumber-1));
						return;
					} else if(orderByPlayerCards [0] [2].CardNumber == 13 && orderByPlayerCards [0] [1].CardNumber ==2)
					{
						
						// Kept 2 and 13 take 1, making 1,2,13.
						int j = 0;
						if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						Debug.Log("return from stright  run 333");
						// The suit comes from the dealt card at position 1, not from a sorted
						// card.
						outputards [j] = new StandardCard(playerCards[0][1].Suit,getCardRank(orderByPlayerCards[0][1].CardNumber -1), true);
						Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : "+(orderByPlayerCards[0][1].CardNumber-1));
						return;
						
					}
					
					
				}
				
				// Same run rules without the suit test, giving a plain run.
				if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [1].CardNumber == 1 ||
				   orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [1].CardNumber == 11)
				{
					
					if(orderByPlayerCards [0] [2].CardNumber ==2 && orderByPlayerCards [1][0].CardNumber ==1)
					{
						int j = 0;
						if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						
						Debug.Log("return from normal run if");
						outputards[j] = new StandardCard(playerCards[0][1].Suit, getCardRank(13), true);
						Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : 13" );
						return;
						
					}
					
					// Index for the upward extension.
					int k = 0;
					if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
					{
						k = 0;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
					{
						k = 1;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
					{
						k = 2;
					}
					
					
					Debug.Log("return from normal run inner else");
					// One above the top kept card, in the suit of the dealt card at position 1.
					outputards[k] = new StandardCard(playerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][2].CardNumber + 1), true);
					Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : "+(orderByPlayerCards[0][2].CardNumber+1));
					return;
				}
				else if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [1].CardNumber == 2)
				{
					
					// Gap of two between the kept cards.
					int j = 0;
					if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from normal  run else");
					// The missing middle number, in the suit of the dealt card at position 1.
					outputards [j] = new StandardCard(playerCards[0][1].Suit,getCardRank(orderByPlayerCards[0][2].CardNumber - 1), true);
					Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : "+(orderByPlayerCards[0][2].CardNumber-1));
					return;
					
				} else if(orderByPlayerCards [0] [2].CardNumber == 13 && orderByPlayerCards [0] [1].CardNumber ==2)
				{
					
					// Kept 2 and 13 take 1.
					int j = 0;
					if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from normal  run 333");
					// The middle sorted card minus one gives 1 here.
					outputards [j] = new StandardCard(playerCards[0][1].Suit,getCardRank(orderByPlayerCards[0][1].CardNumber -1), true);
					Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "Val : "+(orderByPlayerCards[0][1].CardNumber-1));
					return;
				}
				
				
				
				// No run: kept cards of one suit give 13 in that suit, or 12 when one of them is
				// 13.
				if(orderByPlayerCards [0] [2].Suit == orderByPlayerCards [0] [1].Suit)
				{
					int j = 0;
					if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					// A kept 13 means the ACE is taken, so KING is used.
					if(orderByPlayerCards [0] [1].CardNumber ==13 || orderByPlayerCards [0] [2].CardNumber == 13)
					{
						
						outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(12) , true);
						Debug.Log("return from color");
					}
					else
					{
						outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(13), true);
					}
					Debug.Log("return from color");
					return;
					
				}
				else if(orderByPlayerCards [0] [1].CardNumber > orderByPlayerCards [0] [2].CardNumber)
				{
					int j = 0;
					if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from pair if");
					outputards [j] = new StandardCard(orderByPlayerCards[0][0].Suit, getCardRank(orderByPlayerCards[0][1].CardNumber), true);
					Debug.Log("name : "+orderByPlayerCards[0][2].StandardCardID + "value : "+orderByPlayerCards[0][1].CardNumber);
					return;
					
				}
				else
				{
					// The replaced card copies the top card's number, keeping its own suit, and
					// pairs with it.
					int j = 0;
					if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][0].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from pair else");
					
					// Example: 6,9,11 with the 6 in the set becomes 11,9,11.
					outputards [j] = new StandardCard(orderByPlayerCards[0][0].Suit, getCardRank(orderByPlayerCards[0][2].CardNumber), true);
					Debug.Log("name : "+orderByPlayerCards[0][0].StandardCardID + "value: "+orderByPlayerCards[0][2].CardNumber);
					return;
				}
				
				
			}
			
			
		}
		
		// The card in the set is the middle sorted one; [0] and [2] are the kept cards.
		if(orderByPlayerCards[0][1].CardNumber ==3 || orderByPlayerCards[0][1].CardNumber == 6 || orderByPlayerCards[0][1].CardNumber== 12 || orderByPlayerCards[0][1].CardNumber ==13)
		{
			
			// Equal kept cards make a trio.
			if(orderByPlayerCards [0] [0].CardNumber == orderByPlayerCards [0] [2].CardNumber)
			{
				int j = 0;
				if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
				{
					j = 0;
				}
				else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
				{
					j = 1;
				}
				else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
				{
					j = 2;
				}
				
				Debug.Log("return from trio");
				
				// The suit is taken from the dealt card at position 1.
				outputards [j] = new StandardCard(playerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][0].CardNumber), true);
				Debug.Log("Val : "+orderByPlayerCards[0][0].CardNumber);
				return;
			}
			else
			{
				// Kept cards of one suit: a suited run is tried first.
				if(orderByPlayerCards [0] [0].Suit == orderByPlayerCards [0] [2].Suit)
				{
					// A difference of 12 covers kept 1 and 13.
					if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [0].CardNumber == 1 ||
					   orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [0].CardNumber == 12)
					{
						if(orderByPlayerCards [0] [2].CardNumber ==2 && orderByPlayerCards [0][0].CardNumber ==1)
						{
							
							int j = 0;
							if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
							{
								j = 0;
							}
							else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
							{
								j = 1;
							}
							else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
							{
								j = 2;
							}
							
							Debug.Log("return from stright run if");
							outputards[j] = new StandardCard(playerCards[0][0].Suit, getCardRank(13), true);
							
							Debug.Log("Val : "+13);
							return;
							
						}
						
						// Index for the card that takes one above the lower kept card.
						int k = 0;
						if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
						{
							k = 0;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
						{
							k = 1;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
						{
							k = 2;
						}
						
						Debug.Log("return from stright run inner else");
						
						// The lower kept number plus one, in the suit of the dealt card at
						// position 0.
						outputards [k] = new StandardCard(playerCards[0][0].Suit,  getCardRank(orderByPlayerCards [0] [0].CardNumber + 1), true);
						Debug.Log("Val : "+(orderByPlayerCards [0] [0].CardNumber + 1));
						return;
						
					}
					else if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [0].CardNumber == 2)
					{
						
						// Kept cards two apart: the number between them fills the gap.
						int j = 0;
						if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						Debug.Log("return from stright  run else");
						// Example: kept 2 and 4 give 3.
						outputards [j] = new StandardCard(orderByPlayerCards[0][0].Suit, getCardRank(orderByPlayerCards [0] [2].CardNumber - 1), true);
						Debug.Log("Val : "+(orderByPlayerCards [0] [2].CardNumber - 1));
						return;
					} else if(orderByPlayerCards [0] [2].CardNumber == 13 && orderByPlayerCards [0] [0].CardNumber == 2)
					{
						
						// Kept 2 and 13 take 1.
						int j = 0;
						if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						Debug.Log("return from stright  run 333");
						Debug.Log("Val : "+(orderByPlayerCards [0] [0].CardNumber -1));
						// The lower kept number minus one gives 1, in the suit of the dealt card
						// at position 0.
						outputards [j] = new StandardCard(playerCards[0][0].Suit, getCardRank(orderByPlayerCards [0] [0].CardNumber -1), true);
						return;
						
					}
					
					
				}
				
				// Same run rules without the suit test.
				if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [0].CardNumber == 1 ||
				   orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [0].CardNumber == 12)
				{
					
					if(orderByPlayerCards [0] [2].CardNumber ==2 && orderByPlayerCards [0][0].CardNumber ==1)
					{
						int j = 0;
						if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						
						Debug.Log("return from normal run if");
						outputards[j] = new StandardCard(playerCards[0][0].Suit, getCardRank(13), true);
						Debug.Log("Val : "+13);
						return;
						
					}
					
					// Index for the plain-run case below.
					int k = 0;
					if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
					{
						k = 0;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
					{
						k = 1;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
					{
						k = 2;
					}
					
					
					Debug.Log("return from normal run inner else");
					// The lower kept number plus one, in the suit of the dealt card at position 0.
					outputards[k] = new StandardCard(playerCards[0][0].Suit, getCardRank(orderByPlayerCards[0][0].CardNumber + 1), true);
					Debug.Log("Val : "+(orderByPlayerCards[0][0].CardNumber+1));
					return;
				}
				else if(orderByPlayerCards [0] [2].CardNumber - orderByPlayerCards [0] [0].CardNumber == 2)
				{
					
					// Gap of two filled with the number between.
					int j = 0;
					if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from normal  run else");
					// The top kept number minus one is the missing middle.
					outputards [j] = new StandardCard(playerCards[0][0].Suit,getCardRank(orderByPlayerCards[0][2].CardNumber - 1), true);
					Debug.Log("Val : "+(orderByPlayerCards[0][2].CardNumber-1));
					return;
					
				} else if(orderByPlayerCards [0] [2].CardNumber == 13 && orderByPlayerCards [0] [0].CardNumber ==2)
				{
					
					// Kept 2 and 13 take 1.
					int j = 0;
					if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from normal  run 333");
					Debug.Log("Val : "+(orderByPlayerCards [0] [0].CardNumber -1));
					// The suit again comes from the dealt card at position 0.
					outputards [j] = new StandardCard(playerCards[0][0].Suit,getCardRank(orderByPlayerCards[0][0].CardNumber -1), true);
					return;
				}
				
				
				
				// No run: kept cards of one suit give 13 in the lower card's suit, or 12 when one
				// of them is 13.
				if(orderByPlayerCards [0] [2].Suit == orderByPlayerCards [0] [0].Suit)
				{
					int j = 0;
					if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					// A kept 13 means the ACE is taken.
					if(orderByPlayerCards [0] [0].CardNumber ==13 || orderByPlayerCards [0] [2].CardNumber == 13)
					{
						outputards [j] = new StandardCard(orderByPlayerCards[0][0].Suit, getCardRank(12), true);
					}
					else
					{
						outputards [j] = new StandardCard(orderByPlayerCards[0][0].Suit, getCardRank(13), true);
					}
					Debug.Log("return from color");
					Debug.Log("card suit : "+orderByPlayerCards[0][0].Suit);
					return;
					
				}
				else if(orderByPlayerCards [0] [2].CardNumber > orderByPlayerCards [0] [0].CardNumber)
				{
					// The replaced card copies the higher kept number, keeping its own suit, and
					// pairs with it. Example: kept 2 and 9 give 9.
					int j = 0;
					if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from pair if");
					// The rank is the top kept card's number.
					outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][2].CardNumber), true);
					Debug.Log("value : "+orderByPlayerCards[0][2].CardNumber);
					return;
					
				}
				else
				{
					int j = 0;
					if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][1].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from pair else");
					
					outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][0].CardNumber), true);
					Debug.Log("value: "+orderByPlayerCards[0][0].CardNumber);
					return;
				}
				
				
				
			}
			
			
			
		}
		// The card in the set is the highest sorted one, with [0] and [1] kept, the same layout as
		// HighJokerCardReplacement with islower false. If no card is in the set, no block matches
		// and outputards stays a copy of hand.
		if(orderByPlayerCards[0][2].CardNumber == 3 || orderByPlayerCards[0][2].CardNumber == 6 || orderByPlayerCards[0][2].CardNumber == 12 || orderByPlayerCards[0][2].CardNumber == 13)
		{
			// Equal kept cards make a trio. Example: 5,5 with a 13 gives 5,5,5.
			if(orderByPlayerCards[0][0].CardNumber == orderByPlayerCards[0][1].CardNumber)
			{
				int j=0;
				if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
				{
					j = 0;
				}
				else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
				{
					j = 1;
				}
				else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
				{
					j = 2;
				}
				Debug.Log("return from trio");
				// The suit comes from the dealt card at position 2.
				outputards [j] = new StandardCard(playerCards[0][2].Suit, getCardRank(orderByPlayerCards[0][1].CardNumber), true);
				
				
				return;
			}
			else
			{
				
				// Kept cards of one suit: a suited run is tried first.
				if(orderByPlayerCards [0] [0].Suit == orderByPlayerCards [0] [1].Suit)
				{
					
					if(orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 1
					   || orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][2].CardNumber == 12)
					{
						// Kept 1 and 2 take 13, in the middle card's suit.
						if(orderByPlayerCards[0][1].CardNumber ==2 && orderByPlayerCards[0][0].CardNumber ==1)
						{
							
							int j = 0;
							if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
							{
								j = 0;
							}
							else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
							{
								j = 1;
							}
							else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
							{
								j = 2;
							}
							
							Debug.Log("return from stright run if");
							outputards[j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(13), true);
							Debug.Log("value: "+13);
							return;
							
						}
						// Index of the card that takes one above the middle card.
						int k = 0;
						if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
						{
							k = 0;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
						{
							k = 1;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
						{
							k = 2;
						}
						
						Debug.Log("return from stright run inner else");
						// Example: kept 5 and 6 give 7.
						outputards [k] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][1].CardNumber + 1), true);
						Debug.Log("value: "+ (orderByPlayerCards[0][1].CardNumber + 1));
						return;
						
					}
					else if(orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 2)
					{
						
						// Kept cards two apart: the gap is filled.
						int j = 0;
						if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						Debug.Log("return from stright  run else");
						
						Debug.Log("value: "+(orderByPlayerCards[0][1].CardNumber - 1));
						// Example: kept 4 and 6 give 5.
						outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][1].CardNumber - 1), true);
						return;
					} else if(orderByPlayerCards[0][1].CardNumber == 13 && orderByPlayerCards[0][0].CardNumber ==2)
					{
						
						// Kept 2 and 13 take 1.
						int j = 0;
						if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						Debug.Log("return from stright  run 333");
						// The suit here comes from the dealt card at position 1.
						outputards [j] = new StandardCard(playerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][0].CardNumber - 1), true);
						Debug.Log("value: "+(orderByPlayerCards[0][0].CardNumber - 1));
						return;
						
					}
					
					
				}
				
				
				
				// Same run rules without the suit test, giving a plain run.
				if(orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 1
				   || orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][2].CardNumber == 12)
				{
					if(orderByPlayerCards[0][1].CardNumber ==2 && orderByPlayerCards[0][0].CardNumber ==1)
					{
						int j = 0;
						if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
						{
							j = 0;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
						{
							j = 1;
						}
						else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
						{
							j = 2;
						}
						
						
						Debug.Log("return from normal run if");
						Debug.Log("value: "+13);
						outputards [j] = new StandardCard(playerCards[0][1].Suit, getCardRank(13), true);
						return;
						
					}
					
					// Index for the plain-run extension.
					int k = 0;
					if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
					{
						k = 0;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
					{
						k = 1;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
					{
						k = 2;
					}
					
					Debug.Log("return from normal run inner else");
					// One above the middle card, in the suit of the dealt card at position 1.
					outputards [k] = new StandardCard(playerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][1].CardNumber + 1), true);
					Debug.Log("value: "+orderByPlayerCards[0][1].CardNumber + 1);
					return;
					
				}
				else if(orderByPlayerCards[0][1].CardNumber - orderByPlayerCards[0][0].CardNumber == 2)
				{
					
					// Gap of two filled with the number between.
					int j = 0;
					if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from normal  run else");
					// The middle card minus one is the missing number.
					outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit,getCardRank(orderByPlayerCards[0][1].CardNumber - 1),true);
					Debug.Log("value: "+(orderByPlayerCards[0][1].CardNumber-1));
					return;
					
				} else if(orderByPlayerCards[0][1].CardNumber == 13 && orderByPlayerCards[0][0].CardNumber ==2)
				{
					
					// Kept 2 and 13 take 1.
					int j = 0;
					if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from stright  run 333");
					// The lower kept number minus one gives 1.
					outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(orderByPlayerCards[0][0].CardNumber - 1),true);
					Debug.Log("value: "+(orderByPlayerCards[0][0].CardNumber-1));
					return;
					
				}
				
				
				
				// No run: kept cards of one suit take 13, or 12 when one of them is 13.
				if(orderByPlayerCards[0][1].Suit == orderByPlayerCards[0][0].Suit)
				{
					int j = 0;
					if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					// A kept 13 means the ACE is taken, so KING is used.
					if(orderByPlayerCards [0] [1].CardNumber ==13 || orderByPlayerCards [0] [0].CardNumber == 13)
					{
						
						outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(12), true);
						
						Debug.Log("return from color");
						Debug.Log("value: "+ 12);
					}
					else
					{
						outputards [j] = new StandardCard(orderByPlayerCards[0][1].Suit, getCardRank(13), true);
						
						Debug.Log("return from color");
						Debug.Log("value: "+ 13);
					}
					return;
					
				}
				else if(orderByPlayerCards[0][1].CardNumber > orderByPlayerCards[0][0].CardNumber)
				{
					// The replaced card copies the higher kept number, keeping its own suit, and
					// pairs with it.
					int j = 0;
					if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					
					Debug.Log("return from pair if");
					// Example: kept 3 and 8 with a 12 replaced give 8, so the hand becomes 3,8,8.
					outputards [j] = new StandardCard(orderByPlayerCards[0][2].Suit, getCardRank(orderByPlayerCards[0][1].CardNumber), true);
					Debug.Log("value : "+orderByPlayerCards[0][1].CardNumber);
					return;
					
				}
				else
				{
					
					int j = 0;
					if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][0]))
					{
						j = 0;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][1]))
					{
						j = 1;
					}
					else if(orderByPlayerCards[0][2].EqualOtherCard(playerCards[0][2]))
					{
						j = 2;
					}
					
					Debug.Log("return from pair else");
					
					outputards [j] = new StandardCard(orderByPlayerCards[0][2].Suit, getCardRank(orderByPlayerCards[0][0].CardNumber), true);
					Debug.Log("value: "+orderByPlayerCards[0][0].CardNumber);
					Debug.Log("value of j: " + j);
					return;
				}
			}
		}
	}
}
