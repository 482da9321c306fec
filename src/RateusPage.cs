/*
 * Runs a rating popup whose five buttons each highlight one image, then sends the player to a
 * store link on submit. images, origsprites and tapsprites are parallel lists: showing the page or
 * tapping any rating first restores every image to its original sprite, then the tapped index gets
 * its tap sprite. Submit plays the button sound, hides the page and schedules OpenUrl half a
 * second later.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RateusPage : TargetBaseViewer<RateusPage> {
	[SerializeField]private Button excellentbtn;
	[SerializeField]private Button vGoodbtn;
	[SerializeField]private Button goodbtn;
	[SerializeField]private Button okbtn;
	[SerializeField]private Button notbadbtn;
	[SerializeField]private Button submitbtn;
	[SerializeField]private Button closebtn;
	/// <summary>
	/// Indexed in step with images: origsprites needs at least as many entries as images, while
	/// tapsprites and images need at least five for the rating handlers.
	/// </summary>
	public List<Sprite> origsprites;
	public List<Sprite> tapsprites;
	public List<Image> images;
	public string gamepagelink = "market://details?id=com.example.cardgame";
	public RateusPage()
	{
	}
	/// <summary>
	/// Restores the original sprites on every showing, so a highlight from a closed visit is not
	/// shown again.
	/// </summary>
	protected override void Show(RateusPage rpage)
	{
		base.Show(this);
		for (int i = 0; i < this.images.Count; i++)
		{
			this.images[i].sprite = this.origsprites[i];
		}
	}
	private void ResetImages()
	{
		for (int i = 0; i < this.images.Count; i++)
		{
			this.images[i].sprite = this.origsprites[i];
		}
	}
	private void Start()
	{
		this.excellentbtn.onClick.AddListener(this.ExcellentOperation);
		this.vGoodbtn.onClick.AddListener(this.VeryGoodOperation);
		this.goodbtn.onClick.AddListener(this.GoodOperation);
		this.okbtn.onClick.AddListener(this.OkOperation);
		this.notbadbtn.onClick.AddListener(this.NotBadOperation);
		this.submitbtn.onClick.AddListener(this.SubmitOperation);
		this.closebtn.onClick.AddListener(this.CloseOperation);
		this.ResetImages();
	}
	private void CloseOperation()
	{
		base.Hide();
	}
	private void SubmitOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		// Invoke finds the method by its name, so renaming OpenUrl stops the link from opening
		// without any compile error.
		base.Invoke("OpenUrl", 0.5f);
		base.Hide();
	}
	/// <summary>
	/// Resets the highlights so the next visit starts clear, opens the link, then hides the page
	/// again.
	/// </summary>
	private void OpenUrl()
	{
		this.ResetImages();
		Application.OpenURL(this.gamepagelink);
		base.Hide();
	}
	/// <summary>
	/// The highlight is visual only; submit opens the same link whichever rating is chosen.
	/// </summary>
	private void ExcellentOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.ResetImages();
		this.images[0].sprite = this.tapsprites[0];
	}
	private void VeryGoodOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.ResetImages();
		this.images[1].sprite = this.tapsprites[1];
	}
	private void GoodOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.ResetImages();
		this.images[2].sprite = this.tapsprites[2];
	}
	private void OkOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.ResetImages();
		this.images[3].sprite = this.tapsprites[3];
	}
	private void NotBadOperation()
	{
		SoundPage soundpage = Singleton<Displayer>.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");
		this.ResetImages();
		this.images[4].sprite = this.tapsprites[4];
	}
}
