/// <summary>
/// The table chat panel (Chattting sends the typed text). The on-screen keyboard opens with the
/// page and closes with it.
/// </summary>
public class ChatPage : ClosablePage<ChatPage>
{
	public OpenVirtualKeyboard virtualkeyboard;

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
}
