using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// About the game, opened from the settings; only closes, with the click sound.
/// </summary>
public class AboutPage : TargetBaseViewer<AboutPage>
{
	[SerializeField] private Button closebtn;

	void Start()
	{
		closebtn.onClick.AddListener(CloseOperation);
	}

	private void CloseOperation()
	{
		SoundPage sa = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(sa.playsoundbystate, "button");
		base.Hide();
	}
}
