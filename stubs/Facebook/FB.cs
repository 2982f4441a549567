// Stand-in for the Facebook SDK for Unity (Facebook.Unity.FB): a local user logs in, and the Graph API, shares and app requests answer for that user.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Imitates the SDK's static FB class with a local user who always complies. Init stores the
    /// hide-Unity callback that ShowDialog and HideDialog call. A login makes an AccessToken, and
    /// IsLoggedIn and HasPermission read that token. Shares, requests and invites add to the public
    /// lists. Graph calls read LocalUser. Each answer is a FacebookResult whose dictionary holds
    /// the answer or an "error" or "cancelled" key. The static constructor and EngineHost.ResetAll
    /// both run ResetState, so the counters, token and defaults start over on each reset.
    /// </summary>
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    /// <summary>
    /// Plays Facebook on this machine. Every call prints what it was asked and answers at once
    /// (the callback runs inside the call). Dialogs (login, share, request, invite) hide the game
    /// through the HideUnityDelegate given to Init and show it again when they close. The local
    /// user, the friends and the records below are public for tests and are restored to their
    /// defaults when the host resets the scene.
    /// </summary>
    public static class FB
    {
        private static HideUnityDelegate sOnHideUnity;
        private static int sTokenCount;
        private static int sPostCount;
        private static int sRequestCount;
        private static int sPhotoCount;

        static FB()
        {
            ResetState();
            EngineHost.ResetAll += ResetState;
        }

        // ---- The local world (tests may change it) ----

        /// <summary>The local user's profile as the Graph API gives it: id, first_name, gender, birthday.</summary>
        public static Dictionary<string, string> LocalUser { get; set; }

        /// <summary>Ids of the local user's friends.</summary>
        public static List<string> FriendIds { get; set; }

        /// <summary>Those of FriendIds who already play the game (the "app_users" filter).</summary>
        public static List<string> FriendsWhoPlay { get; set; }

        /// <summary>The link the app was opened (or installed) with; empty when started normally.</summary>
        public static string AppLinkUrl { get; set; }

        // ---- What was done (for tests) ----

        /// <summary>Every post made by ShareLink and FeedShare: id, kind, link, title, caption, description, picture.</summary>
        public static List<Dictionary<string, string>> Posts { get; private set; }

        /// <summary>Every app request sent: the message and the recipient ids.</summary>
        public static List<(string Message, List<string> To)> AppRequests { get; private set; }

        /// <summary>App link of every app invite sent from FB.Mobile.AppInvite.</summary>
        public static List<string> AppInvites { get; private set; }

        /// <summary>Ids of the photos uploaded through API("me/photos", POST).</summary>
        public static List<string> Photos { get; private set; }

        // ---- The SDK ----

        public static bool IsInitialized { get; private set; }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            Log("Init");
            IsInitialized = true;
            sOnHideUnity = onHideUnity;
            if (onInitComplete != null)
            {
                onInitComplete();
            }
        }

        public static void ActivateApp()
        {
            Log(IsInitialized ? "ActivateApp" : "ActivateApp ignored: FB.Init has not been called");
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            Log("GetAppLink: " + (string.IsNullOrEmpty(AppLinkUrl) ? "no link" : AppLinkUrl));
            Answer(callback, AppLinkAnswer());
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            LogIn("read", permissions, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn("publish", permissions, callback);
        }

        public static void LogOut()
        {
            Log(IsLoggedIn ? "LogOut" : "LogOut: nobody is logged in");
            AccessToken.CurrentAccessToken = null;
        }

        public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, FacebookDelegate<IShareResult> callback)
        {
            Log("ShareLink \"" + contentTitle + "\" \"" + contentDescription + "\" link " + contentURL + " photo " + photoURL);
            Answer(callback, Post("link", contentURL, contentTitle, null, contentDescription, photoURL));
        }

        public static void FeedShare(Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, FacebookDelegate<IShareResult> callback)
        {
            Log("FeedShare \"" + linkName + "\" \"" + linkCaption + "\" \"" + linkDescription + "\" link " + link + " picture " + picture);
            Answer(callback, Post("feed", link, linkName, linkCaption, linkDescription, picture));
        }

        /// <summary>
        /// The local user picks every friend the filters allow ("app_users": friends who play,
        /// "app_non_users": friends who do not); the answer's "to" is their ids, comma separated.
        /// </summary>
        public static void AppRequest(string message, IEnumerable<object> filters, FacebookDelegate<IAppRequestResult> callback)
        {
            List<string> filterNames = new List<string>();
            if (filters != null)
            {
                foreach (object filter in filters)
                {
                    filterNames.Add(Convert.ToString(filter));
                }
            }
            Log("AppRequest \"" + message + "\" filters [" + string.Join(",", filterNames) + "]");
            if (!IsLoggedIn)
            {
                Answer(callback, Error("AppRequest needs a logged-in user"));
                return;
            }

            List<string> recipients = new List<string>();
            foreach (string friend in FriendIds)
            {
                bool plays = FriendsWhoPlay.Contains(friend);
                bool allowed = true;
                foreach (string filter in filterNames)
                {
                    if ((filter == "app_users" && !plays) || (filter == "app_non_users" && plays))
                    {
                        allowed = false;
                    }
                }
                if (allowed && !recipients.Contains(friend))
                {
                    recipients.Add(friend);
                }
            }

            ShowDialog();
            FacebookResult result;
            if (recipients.Count == 0)
            {
                Log("AppRequest: no friend to send it to, cancelled");
                result = Cancelled();
            }
            else
            {
                sRequestCount++;
                string to = string.Join(",", recipients);
                AppRequests.Add((message, recipients));
                Log("AppRequest sent to " + to);
                result = new FacebookResult(new Dictionary<string, object>
                {
                    { "request", "request_" + sRequestCount },
                    { "to", to }
                });
            }
            HideDialog();
            Answer(callback, result);
        }

        /// <summary>
        /// Graph API for the local user: GET "me?fields=a,b" answers those profile fields (birthday
        /// only with the user_birthday permission); POST "me/photos" uploads a photo (needs
        /// publish_actions) and answers its id. Anything else answers an error.
        /// </summary>
        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback, WWWForm formData)
        {
            Log("API " + method + " " + query + (formData != null ? " with form data" : ""));
            // formData is only logged, so a POST to me/photos uploads nothing from it, while the
            // real SDK sends the form data with the request.
            FacebookResult result = Graph(query ?? "", method);
            Log("API answer " + result.RawResult);
            Answer(callback, result);
        }

        public static class Mobile
        {
            public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback)
            {
                Log("Mobile.AppInvite " + appLinkUrl + " preview " + previewImageUrl);
                if (!IsInitialized)
                {
                    Answer(callback, Error("FB.Init has not been called"));
                    return;
                }
                ShowDialog();
                AppInvites.Add(appLinkUrl == null ? "" : appLinkUrl.ToString());
                HideDialog();
                Answer(callback, new FacebookResult(new Dictionary<string, object> { { "didComplete", true } }));
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback)
            {
                Log("Mobile.FetchDeferredAppLinkData: " + (string.IsNullOrEmpty(AppLinkUrl) ? "no link" : AppLinkUrl));
                Answer(callback, AppLinkAnswer());
            }
        }

        /// <summary>
        /// Unlike the real SDK, where the user may cancel the login dialog or decline permissions,
        /// this login always succeeds. It grants every permission asked, added to those the current
        /// token already holds, and each call makes a new token string.
        /// </summary>
        private static void LogIn<T>(string kind, IEnumerable<string> permissions, FacebookDelegate<T> callback) where T : IResult
        {
            List<string> asked = new List<string>();
            if (permissions != null)
            {
                asked.AddRange(permissions);
            }
            Log("LogIn with " + kind + " permissions [" + string.Join(",", asked) + "]");
            if (!IsInitialized)
            {
                Answer(callback, Error("FB.Init has not been called"));
                return;
            }

            ShowDialog();
            List<string> granted = new List<string>();
            if (AccessToken.CurrentAccessToken != null)
            {
                granted.AddRange(AccessToken.CurrentAccessToken.Permissions);
            }
            foreach (string permission in asked)
            {
                if (!granted.Contains(permission))
                {
                    granted.Add(permission);
                }
            }
            sTokenCount++;
            string userId = UserId();
            AccessToken.CurrentAccessToken = new AccessToken("local-token-" + userId + "-" + sTokenCount, userId, granted);
            HideDialog();

            Log("Logged in as " + userId + " with [" + string.Join(",", granted) + "]");
            Answer(callback, new FacebookResult(new Dictionary<string, object>
            {
                { "access_token", AccessToken.CurrentAccessToken.TokenString },
                { "user_id", userId },
                { "granted_permissions", string.Join(",", granted) }
            }));
        }

        /// <summary>
        /// The real share dialog can be cancelled by the user, but here every share is posted and
        /// answers a postId, without checking Init or login.
        /// </summary>
        private static FacebookResult Post(string kind, Uri link, string title, string caption, string description, Uri picture)
        {
            ShowDialog();
            sPostCount++;
            string postId = UserId() + "_" + sPostCount;
            Posts.Add(new Dictionary<string, string>
            {
                { "id", postId },
                { "kind", kind },
                { "link", link == null ? "" : link.ToString() },
                { "title", title ?? "" },
                { "caption", caption ?? "" },
                { "description", description ?? "" },
                { "picture", picture == null ? "" : picture.ToString() }
            });
            HideDialog();
            Log("Posted " + postId);
            return new FacebookResult(new Dictionary<string, object> { { "postId", postId } });
        }

        private static FacebookResult Graph(string query, HttpMethod method)
        {
            if (!IsLoggedIn)
            {
                return Error("An active access token is needed for the Graph API");
            }

            string path = query;
            string fields = null;
            int questionMark = query.IndexOf('?');
            if (questionMark >= 0)
            {
                path = query.Substring(0, questionMark);
                foreach (string pair in query.Substring(questionMark + 1).Split('&'))
                {
                    if (pair.StartsWith("fields=", StringComparison.Ordinal))
                    {
                        fields = Uri.UnescapeDataString(pair.Substring("fields=".Length));
                    }
                }
            }
            path = path.Trim('/');

            if (path == "me" && method == HttpMethod.GET)
            {
                Dictionary<string, object> answer = new Dictionary<string, object>();
                // With no fields parameter only id is answered, whereas the real Graph API answers
                // id and name by default.
                foreach (string field in (fields ?? "id").Split(','))
                {
                    string name = field.Trim();
                    string value;
                    if (name == "birthday" && !HasPermission("user_birthday"))
                    {
                        continue;
                    }
                    if (LocalUser.TryGetValue(name, out value))
                    {
                        answer[name] = value;
                    }
                }
                if (!answer.ContainsKey("id"))
                {
                    answer["id"] = UserId();
                }
                return new FacebookResult(answer);
            }

            if (path == "me/photos" && method == HttpMethod.POST)
            {
                if (!HasPermission("publish_actions"))
                {
                    return Error("Uploading a photo needs the publish_actions permission");
                }
                sPhotoCount++;
                sPostCount++;
                string photoId = "photo_" + UserId() + "_" + sPhotoCount;
                Photos.Add(photoId);
                return new FacebookResult(new Dictionary<string, object>
                {
                    { "id", photoId },
                    { "post_id", UserId() + "_" + sPostCount }
                });
            }

            return Error("Unsupported Graph request " + method + " " + query);
        }

        private static bool HasPermission(string permission)
        {
            AccessToken token = AccessToken.CurrentAccessToken;
            if (token == null)
            {
                return false;
            }
            foreach (string granted in token.Permissions)
            {
                if (granted == permission)
                {
                    return true;
                }
            }
            return false;
        }

        private static string UserId()
        {
            string id;
            return LocalUser != null && LocalUser.TryGetValue("id", out id) ? id : "";
        }

        private static FacebookResult AppLinkAnswer()
        {
            Dictionary<string, object> answer = new Dictionary<string, object>();
            if (!string.IsNullOrEmpty(AppLinkUrl))
            {
                answer["url"] = AppLinkUrl;
            }
            return new FacebookResult(answer);
        }

        private static FacebookResult Error(string message)
        {
            Log("Error: " + message);
            return new FacebookResult(new Dictionary<string, object> { { "error", message } });
        }

        private static FacebookResult Cancelled()
        {
            return new FacebookResult(new Dictionary<string, object> { { "cancelled", true } });
        }

        private static void ShowDialog()
        {
            if (sOnHideUnity != null)
            {
                sOnHideUnity(false);
            }
        }

        private static void HideDialog()
        {
            if (sOnHideUnity != null)
            {
                sOnHideUnity(true);
            }
        }

        private static void Answer<T>(FacebookDelegate<T> callback, FacebookResult result) where T : IResult
        {
            if (callback != null)
            {
                callback((T)(IResult)result);
            }
        }

        private static void Log(string message)
        {
            Debug.Log("[Facebook] " + message);
        }

        private static void ResetState()
        {
            IsInitialized = false;
            sOnHideUnity = null;
            AccessToken.CurrentAccessToken = null;
            sTokenCount = 0;
            sPostCount = 0;
            sRequestCount = 0;
            sPhotoCount = 0;
            LocalUser = new Dictionary<string, string>
            {
                { "id", "100000000000001" },
                { "first_name", "Alex" },
                { "gender", "female" },
                { "birthday", "04/12/1990" }
            };
            FriendIds = new List<string> { "100000000000002", "100000000000003", "100000000000004" };
            FriendsWhoPlay = new List<string> { "100000000000002" };
            AppLinkUrl = "";
            Posts = new List<Dictionary<string, string>>();
            AppRequests = new List<(string Message, List<string> To)>();
            AppInvites = new List<string>();
            Photos = new List<string>();
        }
    }
}
