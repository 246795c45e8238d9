// Stand-in for the game-service plug-in (leaderboards and achievements, a sign-in service; not its
// code): the best score per leaderboard and the unlocked achievements are kept here.
using System.Collections.Generic;

namespace SA.Pattern
{
	public class Singleton<T> where T : new()
	{
		static T _instance;
		public static T instance { get { if (_instance == null) _instance = new T(); return _instance; } }
		public static T Instance { get { return instance; } }
	}
}

public class UM_GameServiceManager
{
	public Dictionary<string, long> scores = new Dictionary<string, long>();
	public HashSet<string> achievements = new HashSet<string>();

	public void SubmitScore(string leaderboardId, long score)
	{
		if (!scores.ContainsKey(leaderboardId) || scores[leaderboardId] < score) scores[leaderboardId] = score;
	}

	public void UnlockAchievement(string id)
	{
		if (achievements.Add(id)) UnityEngine.MonoBehaviour.print("achievement " + id);
	}
}
