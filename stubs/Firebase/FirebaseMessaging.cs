// Stand-in for Firebase Cloud Messaging for Unity (Firebase.Messaging, Firebase.InstanceId). No push
// service is reachable here: no token or message ever arrives, and a token request completes with
// an empty token (the callers' "no token").
using System;
using System.Threading.Tasks;

namespace Firebase.Messaging
{
    public sealed class TokenReceivedEventArgs : EventArgs
    {
        public string Token { get; private set; }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
    }

    public static class FirebaseMessaging
    {
        public static bool TokenRegistrationOnInitEnabled { get; set; } = true;
        public static event EventHandler<TokenReceivedEventArgs> TokenReceived;
    }
}

namespace Firebase.InstanceId
{
    public sealed class FirebaseInstanceId
    {
        public static FirebaseInstanceId DefaultInstance { get; } = new FirebaseInstanceId();

        public Task<string> GetTokenAsync()
        {
            return Task.FromResult(string.Empty);
        }
    }
}
