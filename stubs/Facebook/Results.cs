// Stand-in for the Facebook SDK for Unity (Facebook.Unity result interfaces): the answers FB's calls pass to their callbacks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Facebook.Unity
{
    /// <summary>
    /// Unlike the SDK's IResult, this one has no Error or Cancelled member, so no answer built here
    /// can report a failure or a cancelled dialog.
    /// </summary>
    public interface IResult
    {
        /// <summary>The answer as JSON text.</summary>
        string RawResult { get; }

        IDictionary<string, object> ResultDictionary { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
        /// <summary>Id of the post made; empty when nothing was posted.</summary>
        string PostId { get; }
    }

    public interface IAppRequestResult : IResult
    {
    }

    public interface IGraphResult : IResult
    {
    }

    public interface IAppLinkResult : IResult
    {
        /// <summary>The link; empty when there is none.</summary>
        string Url { get; }
    }

    public interface IAppInviteResult : IResult
    {
    }

    /// <summary>One answer of any kind, built from its dictionary.</summary>
    internal sealed class FacebookResult : ILoginResult, IShareResult, IAppRequestResult, IGraphResult, IAppLinkResult, IAppInviteResult
    {
        private readonly ResultValues mValues;

        internal FacebookResult(IDictionary<string, object> values)
        {
            mValues = new ResultValues(values);
        }

        /// <summary>
        /// Rebuilt from the dictionary on every read rather than kept as the text the platform
        /// sent, so keys come out in the dictionary's order.
        /// </summary>
        public string RawResult
        {
            get { return mValues.ToString(); }
        }

        public IDictionary<string, object> ResultDictionary
        {
            get { return mValues; }
        }

        public string PostId
        {
            get { return Text("postId"); }
        }

        public string Url
        {
            get { return Text("url"); }
        }

        private string Text(string key)
        {
            object value;
            return mValues.TryGetValue(key, out value) && value != null ? value.ToString() : "";
        }

        /// <summary>The dictionary of an answer; prints as JSON.</summary>
        private sealed class ResultValues : Dictionary<string, object>
        {
            internal ResultValues(IDictionary<string, object> values) : base(values)
            {
            }

            public override string ToString()
            {
                StringBuilder json = new StringBuilder("{");
                bool first = true;
                foreach (KeyValuePair<string, object> pair in this)
                {
                    if (!first)
                    {
                        json.Append(',');
                    }
                    first = false;
                    AppendString(json, pair.Key);
                    json.Append(':');
                    if (pair.Value == null)
                    {
                        json.Append("null");
                    }
                    else if (pair.Value is bool)
                    {
                        json.Append((bool)pair.Value ? "true" : "false");
                    }
                    else if (pair.Value is int || pair.Value is long || pair.Value is double)
                    {
                        json.Append(Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        AppendString(json, pair.Value.ToString());
                    }
                }
                return json.Append('}').ToString();
            }

            private static void AppendString(StringBuilder json, string text)
            {
                json.Append('"');
                foreach (char c in text)
                {
                    if (c == '"' || c == '\\')
                    {
                        json.Append('\\').Append(c);
                    }
                    else if (c < ' ')
                    {
                        json.Append("\\u").Append(((int)c).ToString("x4"));
                    }
                    else
                    {
                        json.Append(c);
                    }
                }
                json.Append('"');
            }
        }
    }
}
