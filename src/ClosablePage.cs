using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A page that its close button hides, with the click sound (the small pages share it).
/// </summary>
public class ClosablePage<T> : TargetBaseViewer<T>
{
	[SerializeField] private Button closebtn;

	protected virtual void Start()
	{
		closebtn.onClick.AddListener(CloseOperation);
	}

	protected void CloseOperation()
	{
		SoundPage sa = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(sa.playsoundbystate, "button");
		Hide();
	}
}
