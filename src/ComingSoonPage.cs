using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player a feature is coming soon; only closes, with the click sound.
/// </summary>
public class ComingSoonPage : TargetBaseViewer<ComingSoonPage>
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
