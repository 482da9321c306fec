/*
 * Holds a WellevoSort array and searches, shuffles and sorts it. The parameterless constructor
 * fills 52 slots in order, with i from 0 to 3 outside and j from 1 to 13 inside. shuffle and sort
 * reorder the array in place, while subdeck, merge and mergeSort return new Deck objects whose
 * arrays hold the same element references.
 */
using UnityEngine;
using System;

public class Deck{
	public WellevoSort[] cards;
	public Deck(int n)
	{
		cards=new WellevoSort[n];
	}
	public Deck(WellevoSort[] cards)
	{
		this.cards=cards;
	}
	public Deck()
	{
		cards=new WellevoSort[52];
		int count=0;
		for(int i=0;i<=3;i++)
		{
			for(int j=1;j<=13;j++)
			{
				cards[count]=new WellevoSort(i,j);
				count+=1;
			}
		}
	}
	public WellevoSort[] getReverseCards()
	{
		WellevoSort[] crds=new WellevoSort[cards.Length];
		for(int i=0;i<cards.Length;i++)
		{
			crds[i]=cards[cards.Length - 1 -i];
		}
		return crds;
	}
	public void print()
	{
		for(int i=0;i<cards.Length;i++)
		{
			cards[i].print();
		}
	}
	public int findCard(WellevoSort card)
	{
		for(int i=0;i<cards.Length;i++)
		{
			if(card.Equals(cards[i]))
			{
				return i;
			}
		}
		return -1;
	}
	/// <summary>
	/// Binary search over the inclusive range low to high. It only finds card when that range is
	/// ordered by compareTo, as after sort or mergeSort. It returns -1 once high drops below low,
	/// and a full search starts with 0 and cards.Length-1.
	/// </summary>
	public int findBisect(WellevoSort card, int low, int high)
	{
		if(high<low)
		{
			return -1;
		}
		else
		{
			int mid=(high+low) / 2;
			int cmp=card.compareTo(cards[mid]);
			if(cmp==0)
			{
				return mid;
			}
			else if(cmp<0)
			{
				return findBisect(card, low, mid - 1);
			}
			else
			{
				return findBisect(card, mid + 1, high);
			}
		}
	}
	public int randInt(int low, int high)
	{
		// Range with int arguments excludes its upper bound, so passing high+1 makes high itself
		// reachable.
		return UnityEngine.Random.Range(low, high+1);
	}
	public void swapCards(int i, int j)
	{
		WellevoSort swapme=cards[i];
		cards[i]=cards[j];
		cards[j]=swapme;
	}
	public void shuffle()
	{
		for(int i=0;i<cards.Length;i++)
		{
			// Each pass swaps slot i with a random slot from i to the end, i included, so later
			// passes never touch slots already filled.
			int rand=randInt(i, cards.Length-1);
			swapCards(i, rand);
		}
	}
	public void sort()
	{
		for(int i=0;i<cards.Length;i++)
		{
			// Selection sort: the lowest of slots i to the end moves into slot i. On ties,
			// indexLowestCard keeps the earliest, because only a strictly lower card replaces it.
			int iLow = indexLowestCard(i, cards.Length-1);
			swapCards(i, iLow);
		}
	}
	public int indexLowestCard(int low, int high)
	{
		int smallest = low;
		for(int i=low+1;i<=high;i++)
		{
			if(cards[i].compareTo(cards[smallest]) < 0)
			{
				smallest = i;
			}
		}
		return smallest;
	}
	public Deck subdeck(int low, int high)
	{
		Deck sub=new Deck(((high - low) + 1));
		for(int i=0;i<sub.cards.Length;i++)
		{
			sub.cards [i] = cards [low + i];
		}
		return sub;
	}
	public static Deck merge(Deck d1, Deck d2)
	{
		Deck d = new Deck(d1.cards.Length + d2.cards.Length);
		int arr=0;
		int iA=0; /* indexA for first array*/
		int iB=0; /* indexB for second array*/
		for(int i=0;i<d.cards.Length; i++)
		{
			if(iA==d1.cards.Length)
			{
				arr=2;
			}
			else if(iB==d2.cards.Length)
			{
				arr=1;
			}
			else
			{
				// Only a strictly greater d1 card yields to d2, so equal cards keep the d1 one
				// first.
				if(d1.cards[iA].compareTo(d2.cards[iB])>0)
				{
					arr = 2;
				}
				else
				{
					arr=1;
				}
			}
			if(arr==1)
			{
				d.cards[i]=d1.cards[iA];
				iA=iA+1;
			}
			else //arr==2
			{
				d.cards[i]=d2.cards[iB];
				iB=iB+1;
			}
		}
		return d;
	}
	public Deck mergeSort()
	{
		if(cards.Length<2)
		{
			return this;
		}
		// Length 5 gives mid 2, splitting into 3 and 2 cards.
		int mid=((cards.Length-1)/2);
		Deck d0=subdeck(0, mid);
		Deck d1=subdeck(mid+1, cards.Length-1);
		d0=d0.mergeSort();
		d1=d1.mergeSort();
		return merge(d0, d1);
	}
}
