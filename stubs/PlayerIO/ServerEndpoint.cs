// Stand-in for the Player.IO client SDK (PlayerIOClient): a development server address.
// The stand-in keeps it but sends nothing anywhere.
namespace PlayerIOClient
{
    public class ServerEndpoint
    {
        public ServerEndpoint(string address, int port)
        {
            Address = address;
            Port = port;
        }

        public string Address { get; private set; }
        public int Port { get; private set; }
    }
}
