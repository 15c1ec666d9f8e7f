// Stand-in for Facebook's Unity SDK (Facebook.Unity: FB, the result types and delegates). Facebook
// is not reachable here: init completes, a login answers as a cancelled login would (Cancelled,
// no error, no token) on a later frame, as the SDK does, so that the game's own guest or account
// login is the way in, and the other calls answer with an error. App events are dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
        AccessToken AccessToken { get; }
    }

    public interface IAppLinkResult : IResult { }

    public interface IAccessTokenRefreshResult : IResult { }

    public class AccessToken
    {
        public string UserId { get; private set; }
        public string TokenString { get; private set; }
    }

    class Result : ILoginResult, IAppLinkResult, IAccessTokenRefreshResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
        public AccessToken AccessToken { get { return null; } }
    }

    /// <summary>An object of the SDK's in the scene that delivers an answer in its next Update, then goes.</summary>
    class Answer : MonoBehaviour
    {
        Action mAnswer;

        public static void Later(Action vAnswer)
        {
            new GameObject("Facebook answer").AddComponent<Answer>().mAnswer = vAnswer;
        }

        void Update()
        {
            Action vAnswer = mAnswer;
            mAnswer = null;
            Destroy(gameObject);
            vAnswer?.Invoke();
        }
    }

    public static class FB
    {
        const string Unavailable = "Facebook is not available";

        public static bool IsLoggedIn { get { return false; } }
        public static string AppId { get { return string.Empty; } }

        public static void Init(InitDelegate onInitComplete = null)
        {
            onInitComplete?.Invoke();
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            if (callback != null) Answer.Later(() => callback(new Result { Cancelled = true, RawResult = "{\"cancelled\":true}" }));
        }

        public static void LogOut()
        {
        }

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> eventParameters = null)
        {
        }

        public static void GetAppLink(FacebookDelegate<IAppLinkResult> callback)
        {
            callback?.Invoke(new Result { Error = Unavailable });
        }

        public static class Mobile
        {
            public static void RefreshCurrentAccessToken(FacebookDelegate<IAccessTokenRefreshResult> callback = null)
            {
                callback?.Invoke(new Result { Error = Unavailable });
            }

            public static void FetchDeferredAppLinkData(FacebookDelegate<IAppLinkResult> callback = null)
            {
                callback?.Invoke(new Result { Error = Unavailable });
            }
        }
    }
}
