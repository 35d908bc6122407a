// Stand-ins for the services the game calls: Unity Analytics, Unity Ads, Appodeal, Social with
// Play Games sign-in, and Android's Java bridge. None reaches a server or a device: each prints
// every call, and Social keeps what was reported so its UI calls can print it.
using System;
using System.Collections.Generic;
using System.Linq;
using AppodealAds.Unity.Common;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static void CustomEvent(string customEventName, IDictionary<string, object> eventData = null) =>
            Console.WriteLine($"Analytics: {customEventName}{(eventData == null ? "" : " " + string.Join(", ", eventData.Select(d => $"{d.Key}={d.Value}")))}");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;
        public static string gameId = "";

        public static void Initialize(string gameId)
        {
            initialized = true;
            Console.WriteLine("Advertisement.Initialize");
        }

        /// <summary>
        /// True as soon as Initialize has run here, while Unity Ads reports ready only once an ad
        /// has loaded.
        /// </summary>
        public static bool IsReady() => initialized;
        public static void Show() => Console.WriteLine("Advertisement.Show: an ad was shown");
    }
}

namespace AppodealAds.Unity.Common
{
    public interface INonSkippableVideoAdListener
    {
        void onNonSkippableVideoFailedToLoad();
    }
}

namespace AppodealAds.Unity.Api
{
    public static class Appodeal
    {
        static INonSkippableVideoAdListener listener;

        public static void disableLocationPermissionCheck() => Console.WriteLine("Appodeal.disableLocationPermissionCheck");
        public static void setLogging(bool logging) => Console.WriteLine($"Appodeal.setLogging({logging})");
        public static void confirm(int adTypes) => Console.WriteLine($"Appodeal.confirm({adTypes})");
        public static void setNonSkippableVideoCallbacks(INonSkippableVideoAdListener callbacks) => listener = callbacks;

        // No video ever loads here.
        public static void initialize(string appKey, int adTypes)
        {
            Console.WriteLine($"Appodeal.initialize({adTypes})");
            listener?.onNonSkippableVideoFailedToLoad();
        }

        public static bool isLoaded(int adTypes) => false;
        public static void show(int adTypes) => Console.WriteLine($"Appodeal.show({adTypes})");
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        class LocalUser : ILocalUser
        {
            public bool authenticated { get; private set; }

            public void Authenticate(Action<bool> callback)
            {
                // Sign-in always succeeds at once here, with no dialog or network.
                authenticated = true;
                Console.WriteLine("Social: signed in");
                callback(true);
            }
        }

        public static ILocalUser localUser { get; } = new LocalUser();
        public static readonly Dictionary<string, double> Progress = new Dictionary<string, double>();
        public static readonly Dictionary<string, long> Scores = new Dictionary<string, long>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            // Every report succeeds and calls back at once here, with no server involved.
            Progress[achievementID] = progress;
            Console.WriteLine($"Social.ReportProgress: {achievementID} {progress}");
            callback(true);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Scores[board] = Math.Max(score, Scores.GetValueOrDefault(board));
            Console.WriteLine($"Social.ReportScore: {board} {score}");
            callback(true);
        }

        public static void ShowLeaderboardUI() =>
            Console.WriteLine("Leaderboard: " + string.Join(", ", Scores.Select(s => $"{s.Key} best {s.Value}")));

        public static void ShowAchievementsUI() =>
            Console.WriteLine("Achievements: " + string.Join(", ", Progress.Select(p => $"{p.Key} {p.Value}%")));
    }

    public class AndroidJavaObject
    {
        readonly string javaName;
        public AndroidJavaObject(string className) { javaName = className; }

        /// <summary>
        /// Gives a new object named after the field, not the Java field's value; any T other than
        /// AndroidJavaObject fails the cast.
        /// </summary>
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(fieldName);

        public T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine($"{javaName}.{methodName}({string.Join(", ", args)})");
            // Returns default(T) here, not the result of the Java method.
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace GooglePlayGames
{
    public static class PlayGamesPlatform
    {
        public static bool DebugLogEnabled;
        public static void Activate() => Console.WriteLine("PlayGamesPlatform.Activate");
    }
}

// Plug-in types that src/GooglePlayGames and src/Com name, declared and nothing more.
namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { }
    public class PlayerStats { }
}
namespace Com.Google.Android.Gms.Common.Api
{
    public class PendingResult<R> { }
    public class GoogleApiClient { }
    public class Status { }
}
namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }
    public class PlayerStats { }
}
