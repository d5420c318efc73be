/*
 * Holds Google Play achievement and leaderboard ids, and sends scores or achievement unlocks only
 * while connected; otherwise it shows a toast through the DialogSystem object.
 */
using UnityEngine;

public class GameCenterDetails : MonoBehaviour
{
	public static string BS_BEGINNER = "achievement_beginner";

	public static string BS_INTERMEDIATE = "achievement_intermediate";

	public static string BS_EXPERT = "achievement_expert";

	public static string BS_MASTER = "achievement_master";

	public static string BS_KING = "achievement_king_of_bottle_shoot";

	public static string leaderBoardId = "leaderboard_high_scores";

	public static void SubmitScore(int score, string leaderboardName)
	{
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			// The argument order is leaderboard id then score, the reverse of this method's
			// parameters.
			SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScore(leaderboardName, score);
		}
		else
		{
			// Nothing is queued, so a score submitted while disconnected is not retried here.
			GameObject.Find("DialogSystem").GetComponent<DialogSystem>().CreateToast("High Score not sumitted to Google Play.");
		}
	}

	public static void AchievementCompleted(string achievementID)
	{
		if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
		{
			SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.UnlockAchievementById(achievementID);
		}
		else
		{
			GameObject.Find("DialogSystem").GetComponent<DialogSystem>().CreateToast("Sign In with Google Play to unlock achievement.");
		}
	}
}
