// Stand-ins for outside services that can't be had here (not the services): Google Play's games
// service, the ad service, remote A/B settings and a UI transition asset. Calls are recorded,
// nothing is sent, and no ad is shown.
using System.Collections.Generic;
using UnityEngine;

namespace SA.Common.Pattern
{
    public class Singleton<T> where T : new()
    {
        private static T instance;

        public static T Instance { get { return instance == null ? instance = new T() : instance; } }
    }
}

public class GooglePlayManager : SA.Common.Pattern.Singleton<GooglePlayManager>
{
    /// <summary>What was submitted: "score:leaderboard:value" and "achievement:id".</summary>
    public readonly List<string> submitted = new List<string>();

    public void SubmitScoreById(string leaderboardId, long score, string tag) { submitted.Add("score:" + leaderboardId + ":" + score); }

    public void UnlockAchievementById(string achievementId) { submitted.Add("achievement:" + achievementId); }
}

/// <summary>The ad service: shows no ad and reports the rewarded ad as watched to the end.</summary>
public class UnityAds : MonoBehaviour
{
    public bool stateAd;

    public void ShowRewardedAd() { stateAd = true; }
}

/// <summary>Remote A/B settings: every value is the default given.</summary>
public static class ABTestingWrapper
{
    public static int GetInt(string key, int defaultValue) { return defaultValue; }

    public static float GetFloat(string key, float defaultValue) { return defaultValue; }
}

namespace FlipWebApps.BeautifulTransitions._Demo.Transitions.Scripts
{
    /// <summary>A UI transition: in shows its GameObject, out hides it.</summary>
    public class TestController : MonoBehaviour
    {
        public void TransitionIn() { gameObject.SetActive(true); }

        public void TransitionOut() { gameObject.SetActive(false); }
    }
}
