// Stand-in for the GameSparks SDK (GameSparks.Api.Requests.FacebookConnectRequest): links a Facebook token to the game's backend, locally.
using System;
using System.Collections.Generic;
using UnityEngine;
using GameSparks.Api.Responses;
using GameSparks.Core;

namespace GameSparks.Api.Requests
{
    /// <summary>Accepts any non-empty access token; an empty one is refused with an error.</summary>
    public class FacebookConnectRequest
    {
        private string mAccessToken;

        public FacebookConnectRequest SetAccessToken(string accessToken)
        {
            mAccessToken = accessToken;
            return this;
        }

        /// <summary>Answers at once: the callback runs inside the call.</summary>
        public void Send(Action<AuthenticationResponse> callback)
        {
            AuthenticationResponse response;
            if (string.IsNullOrEmpty(mAccessToken))
            {
                response = new AuthenticationResponse(new GSData(new Dictionary<string, object> { { "accessToken", "REQUIRED" } }));
                Debug.Log("[GameSparks] FacebookConnectRequest refused: " + response.Errors);
            }
            else
            {
                response = new AuthenticationResponse(null);
                Debug.Log("[GameSparks] FacebookConnectRequest accepted token " + mAccessToken);
            }
            if (callback != null)
            {
                callback(response);
            }
        }
    }
}
