using System;
using UnityEngine;

/// <summary>
/// Opens the device's mail app to write to support, with the player's security code in the body so
/// support can find the account.
/// </summary>
public class SocialSharingTab : MonoBehaviour
{
	public string supportmail = "support@example.com";
	public string subject = "Teen Patti Support";

	public void ShareMail(string securitycode)
	{
		string body = "Security code: " + securitycode + "\n";
		Application.OpenURL("mailto:" + supportmail + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
	}
}
