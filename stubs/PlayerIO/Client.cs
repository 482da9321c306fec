// Stand-in for the Player.IO client SDK (PlayerIOClient): an authenticated client.
namespace PlayerIOClient
{
    public class Client
    {
        internal Client(string connectUserId)
        {
            ConnectUserId = connectUserId;
            BigDB = new BigDB();
            Multiplayer = new Multiplayer();
            // Unlike the SDK's client, this one has no PayVault, GameFS or ErrorLog.
            Notifications = new Notifications(this);
        }

        public string ConnectUserId { get; private set; }
        public BigDB BigDB { get; private set; }
        public Multiplayer Multiplayer { get; private set; }
        public Notifications Notifications { get; private set; }
    }
}
