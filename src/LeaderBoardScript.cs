/*
 * Opens the platform leaderboard UI through Social and keeps no state.
 */
using UnityEngine;

public class LeaderBoardScript : MonoBehaviour {

	public void ShowLeaderBoard () {
		Social.ShowLeaderboardUI () ;
	}
}
