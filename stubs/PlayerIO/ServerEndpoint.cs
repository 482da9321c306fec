// Stand-in for the Player.IO client SDK (PlayerIOClient): a development server address.
// The stand-in has no server to point at: it takes the address and sends nothing anywhere.
namespace PlayerIOClient
{
    public class ServerEndpoint
    {
        public ServerEndpoint(string address, int port)
        {
        }
    }
}
