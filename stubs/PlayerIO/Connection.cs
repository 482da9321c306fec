// Stand-in for the Player.IO client SDK (PlayerIOClient): a connection to a multiplayer room.
// There is no game server: what the client sends is recorded in Sent, and the host's part
// (start/, tests) plays the server by calling Deliver.
using System.Collections.Generic;

namespace PlayerIOClient
{
    public class Connection
    {
        internal Connection(Room room)
        {
            Room = room;
            Connected = true;
        }

        internal Room Room { get; private set; }

        public bool Connected { get; private set; }

        public event MessageReceivedEventHandler OnMessage;
        public event DisconnectEventHandler OnDisconnect;

        // Stand-in only: every message sent while connected, oldest first. Sends on a closed
        // connection go nowhere and are not recorded.
        public List<Message> Sent { get; } = new List<Message>();

        public void Send(Message message)
        {
            if (Connected)
            {
                Sent.Add(message);
            }
        }

        public void Send(string type, params object[] parameters)
        {
            Send(Message.Create(type, parameters));
        }

        public void Disconnect()
        {
            if (!Connected)
            {
                return;
            }
            Connected = false;
            PlayerIOHost.Leave(this);
            DisconnectEventHandler handler = OnDisconnect;
            if (handler != null)
            {
                PlayerIOHost.Run(() => handler(this, "Disconnect called"));
            }
        }

        // Stand-in only: the game server sends message m to this client; raises OnMessage.
        // A closed connection receives nothing.
        public void Deliver(Message m)
        {
            MessageReceivedEventHandler handler = OnMessage;
            if (Connected && handler != null)
            {
                PlayerIOHost.Run(() => handler(this, m));
            }
        }
    }
}
