// Stand-in for the Google Play Games sign-in and leaderboard service: signing in succeeds, ReportScore
// keeps each board's best score, ShowLeaderboardUI prints the board.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance;
		readonly Dictionary<string, long> m_Boards = new Dictionary<string, long> ();
		bool m_Authenticated;

		public static PlayGamesPlatform Activate ()
		{
			Instance = new PlayGamesPlatform ();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser
		{
			get { return this; }
		}

		public bool authenticated
		{
			get { return m_Authenticated; }
		}

		/// <summary>
		/// In this stub sign-in always succeeds at once, while the real service can fail or ask the
		/// user. Scores live only in this object.
		/// </summary>
		public void Authenticate (Action<bool> callback)
		{
			m_Authenticated = true;
			callback (true);
		}

		public bool IsAuthenticated ()
		{
			return m_Authenticated;
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (!m_Boards.TryGetValue (board, out long best) || score > best)
				m_Boards [board] = score;
			callback (true);
		}

		public void ShowLeaderboardUI (string board)
		{
			Debug.Log ("Leaderboard " + board + ": " + (m_Boards.TryGetValue (board, out long best) ? best.ToString () : "no scores"));
		}
	}
}
