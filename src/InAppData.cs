using System;

/// <summary>
/// One store product as read from InApp.txt: its id, type (chips, hammer, shoes, their mixes or
/// mambership), price, offer percent, the amounts shown (win…) and the amounts credited (round…).
/// </summary>
[Serializable]
public class InAppData
{
	public string inappid;
	public string inapptype;
	public string offer;
	public int price;
	public string winchipsamount;
	public string winhammeramount;
	public string winshoesamount;
	public double roundchipsamount;
	public double roundhammeramount;
	public double roundshoesamount;
}
