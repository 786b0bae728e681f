// Stand-in for Unity's scene loading, analytics, purchasing and advertisement namespaces. What
// would reach the outside prints one line on standard output. Engine scenes are not written, so a
// load keeps the scene the player program built.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Console.WriteLine("LoadScene " + sceneName);
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            Console.WriteLine("LoadSceneAsync " + sceneName);
            return new AsyncOperation();
        }
    }
}

namespace UnityEngine.Analytics
{
    public enum AnalyticsResult { Ok }

    public static class Analytics
    {
        public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
        {
            Console.WriteLine("Analytics " + customEventName + " " + string.Join(", ", eventData.Select(kv => kv.Key + "=" + kv.Value)));
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.Analytics.Experimental
{
    public static class AnalyticsEvent
    {
        public static AnalyticsResult GameStart()
        {
            Console.WriteLine("Analytics game_start");
            return AnalyticsResult.Ok;
        }
    }
}

namespace UnityEngine.Purchasing { }
namespace UnityEngine.Advertisements { }
