/*
 * Holds a message popup that other pages open through the displayer and then fill with body text
 * and an optional title; its close button plays the shared button sound and hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PopupPanelPage : TargetBaseViewer<PopupPanelPage> {
	public TextMeshProUGUI showtext;
	public TextMeshProUGUI titletext;
	public Button closebtn;
	private void Start()
	{
		this.closebtn.onClick.AddListener(this.CloseOperation);
	}
	protected override void Show(PopupPanelPage page)
	{
		base.Show(this);
	}
	public void PassMessage(string passmsg)
	{
		this.showtext.SetText(passmsg);
		// Clears the title so text from an earlier titled message does not linger.
		this.titletext.SetText(string.Empty);
	}
	public void PassMessageWithTitle(string title, string passmsg)
	{
		this.showtext.SetText(passmsg);
		this.titletext.SetText(title);
	}
	private void CloseOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		base.Hide();
	}
}
