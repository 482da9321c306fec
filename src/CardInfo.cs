/*
 * Holds a card's name, suit and numeric value as component data.
 */
using UnityEngine;

public class CardInfo : MonoBehaviour
{
	public string name;
	public _CardData.Suits currentSuit;

	public int value;
}
