// Stand-in for the Player.IO client SDK (PlayerIOClient): its callback delegate types.
namespace PlayerIOClient
{
    public delegate void Callback();
    public delegate void Callback<T>(T value);
    public delegate void MessageReceivedEventHandler(object sender, Message e);
    public delegate void DisconnectEventHandler(object sender, string message);
}
