/*
 * Runs a main menu. Start finds and fits the GUI textures, seeds saved progress defaults, parks
 * the settings items off-screen and slides the menu buttons in with staggered iTween moves. Update
 * passes each left-click position to clickcontrol, which checks it against every button's screen
 * rect. The settingson flag tracks whether the settings panel is open, and the settings and play
 * buttons only respond while it is false.
 */
using UnityEngine;

public class menunew : MonoBehaviour {

	private GUITexture play;
	private GUITexture leaderboard;
	private GUITexture achivment;
	private GUITexture settings;
	private GUITexture moregames;
	private GUITexture strip;
	private GUITexture preview;
	private GUITexture optionsbox;
	private GUITexture home;
	private GUITexture soundon;
	private GUITexture moregamesn;
	
	public GUITexture[] settingsarr;
	private bool settingson;
	private Color cone,czero;
	private GUI cc;
	/// <summary>
	/// Holds the starting positions of the settingsarr items, captured in Start, which settingsfun
	/// later uses as tween targets.
	/// </summary>
	private Vector3[] newposi = new Vector3[4]; 
	/// <summary>
	/// Static, so the count kept by menutween survives scene reloads.
	/// </summary>
	public static int showedtimes;
	void Start () {
		settingson = false; 
		settings = GUIUtils.FindAndFit("settings");
		achivment = GUIUtils.FindAndFit("achivment");
		play = GUIUtils.FindAndFit("play");
		moregames = GUIUtils.FindAndFit("moregames");
		leaderboard = GUIUtils.FindAndFit("leaderboard");
		preview = GUIUtils.FindAndFit("prw");
		strip = GUIUtils.FindAndFit("strip");
		optionsbox = GUIUtils.FindAndFit("optionsbox");
		cone.a = 1.0f;
		czero.a=0.0f;

		home = GUIUtils.FindAndFit("home");
		soundon = GUIUtils.FindAndFit("soundon");
		moregamesn = GUIUtils.FindAndFit("moregamesn");

		// Each item's position is saved before it is snapped to x=1 with zero time, so settingsfun
		// can return it.
		for (int i = 0; i < settingsarr.Length; i++) {
			newposi [i] = settingsarr [i].transform.position;
			iTween.MoveTo (settingsarr [i].gameObject, iTween.Hash ("x", 1, "time", 0, "delay", 0));
		}
		// GetInt gives 0 for a missing key, so a first run starts with one level unlocked.
		if (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked) <= 0) {
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 1);
		}
		// With no saved array the current defaults are stored; otherwise the saved values replace
		// gameEnum.RemainingTimes.
		if (PlayerPrefsX.GetIntArray ("gameEnum.RemainingTime") == null) {

			PlayerPrefsX.SetIntArray ("gameEnum.RemainingTime", gameEnum.RemainingTimes);
		} else {
			gameEnum.RemainingTimes = PlayerPrefsX.GetIntArray ("gameEnum.RemainingTime");
			Debug.Log("Time Remainaing   jkljalsdfjl "+gameEnum.RemainingTimes);
		}
		menutween();
		settingsremove ();
		
	}


	private void menutween(){
		showedtimes++;
		iTween.MoveTo (settings.gameObject, iTween.Hash ("x", 0.94, "time", 0.5, "delay", 0.5, "easetype", "easeOutBack"));
		iTween.MoveTo (achivment.gameObject, iTween.Hash ("x", 0.94, "time", 0.5, "delay", 0.7, "easetype", "easeOutBack"));
		iTween.MoveTo (play.gameObject, iTween.Hash ("x", 0.91, "time", 0.5, "delay", 0.9, "easetype", "easeOutBack"));
		iTween.MoveTo (moregames.gameObject, iTween.Hash ("x", 0.94, "time", 0.5, "delay", 1.2, "easetype", "easeOutBack"));
		iTween.MoveTo (leaderboard.gameObject, iTween.Hash ("x", 0.94, "time", 0.5, "delay", 1.5, "easetype", "easeOutBack"));
		iTween.MoveTo (strip.gameObject, iTween.Hash ("x", 0.94, "time", 0.5, "delay", 0.1, "easetype", "easeOutBack"));
		// MenuAds fires 0.8 seconds later, while the button tweens are still running.
		Invoke ("MenuAds", 0.8f);
		
	}
	void MenuAds(){
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions (LoadXML.MENU_page,PlayerPrefs.GetInt ("Level"));
			
			print("runActions in menu");
		}
	}
	void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			clickcontrol(Input.mousePosition);	
		}
		
	} 
	
	private void settingsremove(){
		// Runs in reverse with delay 0.2*(Length-i), so with 3 items index 2 leaves at 0s, index 1
		// at 0.2s and index 0 at 0.4s.
		for ( int i = settingsarr.Length; i > 0 ; i --)
		{
			iTween.MoveTo(settingsarr[i-1].gameObject,iTween.Hash("x",1,"time",0.3,"delay",0.2*(settingsarr.Length-i)));
			settingsarr[i-1].enabled = false;
			
		}
		settingson = false;
	}
	
	private void settingsfun(){
		for ( int i = 0; i < settingsarr.Length; i++ )
		{
			settingsarr[i].enabled = true;
			// Delays step by 0.2s from 0.2s, so items arrive in index order.
			iTween.MoveTo(settingsarr[i].gameObject,iTween.Hash("x",newposi[i].x,"y",newposi[i].y,"z",newposi[i].z,"time",0.5,"delay",0.2*(i+1),"easetype","easeOutBack"));
		}
	}
	
	
	private void clickcontrol(Vector2 pos){
		if (!settingson)
		{
			if(settings.GetScreenRect().Contains(pos))
			{
				settingson = true;
				settingsfun();
			}
			if (play.GetScreenRect().Contains(pos))
			{
				Application.LoadLevel("SelectLevel");
			}
			
		}
		
		// The remaining checks ignore settingson, and every rect containing the click runs its
		// branch.
		if (home.GetScreenRect().Contains(pos))
		{
			
			settingsremove();
		}
		
		if(leaderboard.GetScreenRect().Contains(pos))
		{
			Debug.Log("At Leadboard");
			// When not signed in, a click only starts authentication, and a later click shows the
			// leaderboard.
			if (!PlayGameServices.isSignedIn()){
				PlayGameServices.authenticate();
			} else {
				PlayGameServices.showLeaderboard(GSConfig.LB_1, GPGLeaderboardTimeScope.GPGLeaderboardTimeScopeAllTime);
			}
		}
		
		if(achivment.GetScreenRect().Contains(pos))
		{
			Debug.Log("At Ach");
			if (!PlayGameServices.isSignedIn()){
				PlayGameServices.authenticate();
			} else {
				PlayGameServices.showAchievements();		
			}
		}

		if(moregames.GetScreenRect().Contains(pos))
		{
			Debug.Log ("More Game");
			gameConfigs.moreGames ();
		}
		
		if(moregamesn.GetScreenRect().Contains(pos))
		{
			Debug.Log ("More Game");
			gameConfigs.moreGames ();
		}
		
		
	}
}
