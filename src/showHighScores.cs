using UnityEngine;
using GooglePlayGames;

public class showHighScores : MonoBehaviour {

	void OnEnable () {
	// startup play server only if we don't have authentication, otherwise continue where we left off
		if (PlayGamesPlatform.Instance.IsAuthenticated())
		{

			PlayGamesPlatform.Instance.ShowLeaderboardUI("LEADERBOARD_ID_HIGHSCORES");

		}
		else
		{
			Application.LoadLevel("auth");
		}

	}
	//called one frame per update
	void Update () {

	}
}
