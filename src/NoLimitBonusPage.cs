/*
 * Shows a bonus chip amount as plain integer text in a panel that hides itself when its close
 * button is pressed.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class NoLimitBonusPage : TargetBaseViewer<NoLimitBonusPage> {
	[SerializeField]private TextMeshProUGUI countertext;
	[SerializeField]private Button closebtn;
	public NoLimitBonusPage()
	{
	}
	private void Start()
	{
		closebtn.onClick.AddListener(CloseOperation);
	}
	private void CloseOperation()
	{
		Hide();
	}
	public void SetNoLimitBonusAmount(int amount)
	{
		countertext.SetText(amount.ToString());
	}
}
