// Stand-in for the ad and more-games SDK: its persistent object (mee), its page names and its web view
// flag. No ad or web view opens here; each request is logged.
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;

	public void runActions(string page, int level) => Debug.Log("ad action " + page + " level " + level);
	public static void moreGames() => Debug.Log("more games");
	public static void postOnFacebook() => Debug.Log("post on Facebook");
}

public static class LoadXML
{
	public static string MENU_page = "menu", INGAME_page = "ingame", LEVELCOMPLETE_page = "levelcomplete";
}

public static class WebViewTest
{
	public static bool ismoreGamesShowing;
}
