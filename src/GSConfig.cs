using UnityEngine;

/// <summary>
/// Play Games ids: the leaderboard, and one achievement for each finished map of ten levels.
/// </summary>
public class GSConfig {
	
	public static string LB_1="TotalScoreBoard";
	public static string[] MapAchievements={"Map1Finished","Map2Finished","Map3Finished"};
	
	public static void checkAchievments(int level)
	{
		for(int map=1;map<=MapAchievements.Length;map++)
		{
			if(level>=map*10)
			{
				PlayGameServices.unlockAchievement(MapAchievements[map-1]);
			}
		}
	}
}
