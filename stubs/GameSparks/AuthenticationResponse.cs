// Stand-in for the GameSparks SDK (GameSparks.Api.Responses, GameSparks.Core): the answer to a connect request and its error data.
using System.Collections.Generic;
using System.Text;
using GameSparks.Core;

namespace GameSparks.Api.Responses
{
    public class AuthenticationResponse
    {
        internal AuthenticationResponse(GSData errors)
        {
            Errors = errors;
        }

        public bool HasErrors
        {
            get { return Errors != null; }
        }

        /// <summary>What went wrong, by field; null when the request succeeded.</summary>
        public GSData Errors { get; private set; }
    }
}

namespace GameSparks.Core
{
    /// <summary>Named values; prints as JSON.</summary>
    public class GSData
    {
        private readonly Dictionary<string, object> mValues;

        internal GSData(IDictionary<string, object> values)
        {
            mValues = new Dictionary<string, object>(values);
        }

        public override string ToString()
        {
            StringBuilder json = new StringBuilder("{");
            foreach (KeyValuePair<string, object> pair in mValues)
            {
                if (json.Length > 1)
                {
                    json.Append(',');
                }
                json.Append('"').Append(pair.Key).Append("\":\"").Append(pair.Value).Append('"');
            }
            return json.Append('}').ToString();
        }
    }
}
