// Stand-in for the Play Games sign-in, leaderboard and achievement service: sign-in succeeds at once,
// and what is sent or shown is logged and kept for the tests.
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope { GPGLeaderboardTimeScopeAllTime }

public static class PlayGameServices
{
	public static bool signedIn;
	public static Dictionary<string, long> scores = new Dictionary<string, long>();
	public static List<string> unlocked = new List<string>();

	public static bool isSignedIn() => signedIn;

	public static void authenticate()
	{
		signedIn = true;
		Debug.Log("signed in to Play Games");
	}

	public static void submitScore(string leaderboardId, long score)
	{
		scores[leaderboardId] = score;
		Debug.Log("submit score " + score + " to " + leaderboardId);
	}

	public static void unlockAchievement(string achievementId)
	{
		unlocked.Add(achievementId);
		Debug.Log("unlock achievement " + achievementId);
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope) => Debug.Log("show leaderboard " + leaderboardId);

	public static void showAchievements() => Debug.Log("show achievements");
}
