// Stand-in for the games-services plug-in (GooglePlayConnection, GooglePlayManager and its
// SA.Common.Pattern.Singleton): no games service is reached. Signing in always succeeds; the
// leaderboard and achievement calls are kept and written to Debug.Log.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GPConnectionState
{
	STATE_DISCONNECTED,
	STATE_CONNECTED
}

public class GooglePlayConnectionResult
{
	public string code = "SUCCESS";

	public bool IsSuccess => code == "SUCCESS";
}

public class GooglePlayConnection
{
	public static GPConnectionState State = GPConnectionState.STATE_DISCONNECTED;

	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived = delegate { };

	public void Connect()
	{
		State = GPConnectionState.STATE_CONNECTED;
		Debug.Log("Play services: signed in");
		ActionConnectionResultReceived(new GooglePlayConnectionResult());
	}
}

public class GooglePlayManager
{
	public readonly List<string> received = new List<string>();

	void Keep(string call)
	{
		received.Add(call);
		Debug.Log("Play services: " + call);
	}

	public void ShowLeaderBoard(string leaderboardId) => Keep("leaderboard " + leaderboardId + " shown");

	public void ShowAchievementsUI() => Keep("achievements shown");

	public void SubmitScore(string leaderboardId, long score) => Keep("score " + score + " submitted to " + leaderboardId);

	public void UnlockAchievementById(string achievementId) => Keep("achievement " + achievementId + " unlocked");
}

namespace SA.Common.Pattern
{
	public static class Singleton<T> where T : class, new()
	{
		static T instance;

		public static T Instance => instance ??= new T();
	}
}
