using UnityEngine;

namespace Picker
{
	/// <summary>
	/// Options for the item a picker starts on: first, middle, last, a given index or the nearest.
	/// </summary>
	public enum InitialPosition
	{
		FirstItem,
		MiddleItem,
		LastItem,
		SelectItemIndex,
		NearItem
	}
}
