using System.Collections;

/// <summary>
/// One amount of a currency (chips, coins) the player holds. Increment adds, Decrement takes away
/// but never below zero. GetPouch.Value is the amount.
/// </summary>
public class Pouch : IPouch<decimal?>
{
	private decimal amount;
	private POUCHTYPE pouchtype;

	public Pouch(POUCHTYPE pouchtype, decimal amount = 0m)
	{
		this.pouchtype = pouchtype;
		this.amount = amount;
	}

	public void Increment(decimal? t)
	{
		amount += t ?? 0m;
	}

	public void Decrement(decimal? t)
	{
		amount -= t ?? 0m;
		if (amount < 0m)
		{
			amount = 0m;
		}
	}

	public POUCHTYPE GetPouchType
	{
		get
		{
			return pouchtype;
		}
	}

	public decimal? GetPouch
	{
		get
		{
			return amount;
		}
	}

	public IEnumerable getAll
	{
		get
		{
			yield return amount;
		}
	}
}
