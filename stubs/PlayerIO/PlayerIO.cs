// Stand-in for the Player.IO client SDK (PlayerIOClient): PlayerIO.Authenticate.
// Every call answers at once (synchronously, inside the call), where the real SDK answers later;
// see PlayerIOHost.Call.
using System.Collections.Generic;

namespace PlayerIOClient
{
    public static class PlayerIO
    {
        // A "public" connection signs in the user named by authenticationArguments["userId"].
        // The "auth" value (an HMAC token made with the game's shared secret, which only the
        // real Player.IO account holds) is accepted as given. No userId gives InvalidAuth.
        public static void Authenticate(string gameId, string connectionId, Dictionary<string, string> authenticationArguments,
            string[] playerInsightSegments, Callback<Client> successCallback, Callback<PlayerIOError> errorCallback)
        {
            string userId;
            if (authenticationArguments == null || !authenticationArguments.TryGetValue("userId", out userId) || string.IsNullOrEmpty(userId))
            {
                PlayerIOHost.Fail(errorCallback, new PlayerIOError(ErrorCode.InvalidAuth, "Authentication needs a userId"));
                return;
            }
            Client client = new Client(userId);
            PlayerIOHost.Call(successCallback, client);
        }
    }
}
