// Stand-in for the game-centre service: signing in succeeds locally and achievements are kept in
// memory for this run only.
using System.Collections.Generic;

public static class GameCenterService
{
	public static bool signedIn { get; private set; }
	public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

	public static void SignIn() { signedIn = true; }

	public static bool ResetAchievements()
	{
		if (!signedIn) return false;
		achievements.Clear();
		return true;
	}
}
