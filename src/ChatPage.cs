using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The table chat panel (Chattting sends the typed text). The on-screen keyboard opens with the
/// page and closes with it.
/// </summary>
public class ChatPage : TargetBaseViewer<ChatPage>
{
	public OpenVirtualKeyboard virtualkeyboard;
	[SerializeField] private Button closebtn;

	void Start()
	{
		closebtn.onClick.AddListener(CloseOperation);
	}

	protected override void Show(ChatPage page)
	{
		base.Show(this);
		virtualkeyboard.gameObject.SetActive(true);
		virtualkeyboard.OpenKeyboard();
	}

	public override void Hide()
	{
		virtualkeyboard.CloseKeyboard();
		base.Hide();
	}

	private void CloseOperation()
	{
		SoundPage sa = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
		EventSender.SendEvent<string>(sa.playsoundbystate, "button");
		Hide();
	}
}
