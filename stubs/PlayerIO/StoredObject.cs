// Stand-in for the Player.IO service's BigDB storage (server side of PlayerIOClient.BigDB):
// one stored object, its properties and a version that each save raises (optimistic locking).
using System.Collections.Generic;

namespace PlayerIOClient
{
    internal class StoredObject
    {
        public Dictionary<string, object> Properties = new Dictionary<string, object>();
        public int Version;
    }
}
