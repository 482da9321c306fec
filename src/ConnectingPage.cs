/// <summary>
/// Shown while the lobby connects to the server or a room; its loader turns while it is shown.
/// </summary>
public class ConnectingPage : LoaderPage<ConnectingPage>
{
}
