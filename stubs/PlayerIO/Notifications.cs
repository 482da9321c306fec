// Stand-in for the Player.IO client SDK (PlayerIOClient): push notification endpoints.
// RegisterEndpoint records the endpoint for the signed-in user (nothing is ever pushed).
using System.Collections.Generic;

namespace PlayerIOClient
{
    public class Notifications
    {
        private readonly Client client;

        internal Notifications(Client client)
        {
            this.client = client;
        }

        public void RegisterEndpoint(string endpointType, string identifier, Dictionary<string, string> configuration, bool enabled,
            Callback successCallback, Callback<PlayerIOError> errorCallback)
        {
            PlayerIOHost.Endpoints[client.ConnectUserId + "/" + endpointType + "/" + identifier] = enabled;
            PlayerIOHost.Call(successCallback);
        }
    }
}
