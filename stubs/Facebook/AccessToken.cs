// Stand-in for the Facebook SDK for Unity (Facebook.Unity.AccessToken): the local user's token and granted permissions.
using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>Made by FB's log-ins; null while nobody is logged in.</summary>
    public class AccessToken
    {
        internal AccessToken(string tokenString, string userId, IEnumerable<string> permissions)
        {
            TokenString = tokenString;
            UserId = userId;
            Permissions = new List<string>(permissions).AsReadOnly();
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; private set; }

        public IEnumerable<string> Permissions { get; private set; }

        internal string UserId { get; private set; }
    }
}
