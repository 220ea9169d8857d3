using System;

namespace GooglePlayGames
{
    /// <summary>
    /// Utility class for getting oauth tokens.
    /// </summary>
    internal interface TokenClient
    {

        string GetEmail();

        string GetAccessToken();

        /// <summary>
        /// Unlike the other getters, the ID token is delivered through the callback.
        /// </summary>
        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
