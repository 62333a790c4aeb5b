/*
 * Drives the level-complete screen. Start caches scene objects and fitted GUI textures, hides the
 * store page, loads two firework prefabs from Resources and calls tweens to fade the board in,
 * slide the buttons in and animate the stars. It then records the current level as unlocked if it
 * is not below the stored value and submits the total score. One second later, Invoke runs the
 * level-complete actions and the achievement check. Update spins the rays and passes left clicks
 * to MovementControl while the more-games view is hidden. Most buttons are ignored once
 * Store.mee.isStore is set, and mee exposes this instance statically.
 */
using UnityEngine;
using System;

public class Levelcomplete : MonoBehaviour
{
	public static GameObject LevelComp;
	
	GUITexture LevelcompleteRef;
	public static GUITexture HomeBTN;
	public static GUITexture PlayBTN;
	GUITexture MoreGamesBTN;
	GUITexture LevelcomTxt;
	GUITexture LevelStars;
	GUITexture LB;
	GUITexture ACH;
    GUITexture Facebook;
	GUITexture Storebt;
	GUITexture prw;
	GUITexture cup1;
	GUITexture Star1;
	GUITexture Star2;
	GUITexture Star3;
	int mystar;
	GameObject Effect;
	GameObject Board;
	GameObject raysbig;
	GameObject effstar1;
	GameObject Effectposi;
	GameObject Effectstar1;
	GameObject Effectstar2;
	GameObject Effectstar3;
	public static Levelcomplete mee;
	Color cupColor;
	public GameObject StorePage;
	public  GUITexture fbGui;
/// <summary>
/// Reference resolution for GuiTextureSizer: sizes given in pixels at 1280x800 are scaled to the
/// current screen.
/// </summary>
float buildTexPageWidth  = 1280.0F;
    float buildTexPageHeight = 800.0F; 
	void Start () {
		mee=this;
		StorePage.SetActive(false);
		Board=GameObject.Find("Board");
		// Board drops to alpha 0 at once; tweens fades it back to 1 after a 0.2 second delay.
		iTween.FadeTo(Board.gameObject,iTween.Hash("alpha",0,"time",0.1,"delay",0));
		// Effect is spawned only by effects(); effstar1 is the prefab spawned by stareff1,
		// stareff2 and stareff3.
		Effect= Resources.Load("Fireworks") as GameObject;
		effstar1= Resources.Load("Fireworks2") as GameObject;
        // Example: on a 1920x1200 screen the width is 1920*95/1280 = 142.5 and the height is
        // 1200*95/800 = 142.5 pixels.
        GuiTextureSizer(fbGui, 95f, 95f);
		Effectposi=GameObject.Find("Effectposi");
		Effectstar1=GameObject.Find("Effectstar1");
		Effectstar2=GameObject.Find("Effectstar2");
		Effectstar3=GameObject.Find("Effectstar3");
		LevelComp=GameObject.Find("LevelComplete");
		raysbig=GameObject.Find("raysbig");
		cup1 = GUIUtils.FindAndFit("cup1");
		cupColor.a=0;
		HomeBTN = GUIUtils.FindAndFit("HomeBTN");
		MoreGamesBTN = GUIUtils.FindAndFit("MoreGamesBTN");
		PlayBTN = GUIUtils.FindAndFit("PlayBTN");
		LevelcomTxt = GUIUtils.FindAndFit("LevelcomTxt");
		LevelStars = GUIUtils.FindAndFit("LevelStars");
		LB = GUIUtils.FindAndFit("LB");
		ACH = GUIUtils.FindAndFit("ACH");
        Facebook = GUIUtils.FindAndFit("Facebook");
		Storebt=GUIUtils.FindAndFit("Store");
		Star1 = GUIUtils.FindAndFit("Star1");
		Star2 = GUIUtils.FindAndFit("Star2");
		Star3 = GUIUtils.FindAndFit("Star3");
		
		// mystar is fixed at 3, so every mystar check in tweens, Staranim2 and Staranim3 passes.
		mystar=3;
		tweens();
		
		// Only raises the stored value: if 4 is stored, level 5 stores 5 and level 3 leaves 4.
		if(Menu.CurrentLevel>=PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,Menu.CurrentLevel);
		}
		PlayGameServices.submitScore(GSConfig.LB_1,PlayerPrefs.GetInt("TotalScore"));
		// Invoke looks the methods up by name, so renaming LevelComAd or acchivement requires
		// changing these strings.
		Invoke("LevelComAd",1f);
		Invoke("acchivement",1f);
	}
	
	
	void LevelComAd()
	{
		print(" add in Level complete");
		
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page, Menu.CurrentLevel);
	}
	
	void acchivement()
	{
        GSConfig.checkAchievments(Menu.CurrentLevel);
	}

   void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight)
    {
        // The inset starts at the texture's own origin (0,0) and scales each axis separately, so
        // the aspect ratio follows the screen's.
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
	public void   tweens()
	{
		// stareff1 and stareff2 run directly, and the Invoke calls below add stareff2 and stareff3
		// again once mystar reaches 2 and 3.
		stareff1();
		stareff2();
		if(mystar>=2)
		{
			Invoke("stareff2",0f);
		}
		if(mystar>=3)
		{
			Invoke("stareff3",0f);
		}
		iTween.FadeTo(Board.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0.2));
		iTween.MoveTo(LevelcomTxt.gameObject,iTween.Hash("x",0.286,"y",0.835,"z",2,"time",0.1,"delay",0.3,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(HomeBTN.gameObject,iTween.Hash("x",0.65,"time",0.1, "delay", 0.6,"easetype", "easeInBack"));
		iTween.MoveTo(MoreGamesBTN.gameObject,iTween.Hash("x",0.73,"y",0.15,"time",0.1, "delay", 0.7,"easetype", "easeInBack"));
		
		iTween.MoveTo(PlayBTN.gameObject,iTween.Hash("x",0.40,"time", 0.1, "delay", 0.8,"easetype", "easeInBack"));
		iTween.MoveTo(LB.gameObject,iTween.Hash("x",0.2, "time", 0.1, "delay", 0.6,"easetype", "easeInBack"));
		iTween.MoveTo(ACH.gameObject,iTween.Hash("x",0.28, "time", 0.1, "delay", 0.7,"easetype", "easeInBack"));
		iTween.MoveTo(LevelStars.gameObject,iTween.Hash("x",0.15,"y",0.02,"z",2,"time",0.1,"delay",0.2,"easetype", "easeInBack"));
		
		// After 2.8 seconds Star1 is scaled to x 0, and onComplete then calls Staranim2 on this
		// object. Staranim2 chains on to Staranim3 through Star2's tween.
		iTween.ScaleTo(Star1.gameObject,iTween.Hash("x",0,"time",0.1,"delay",2.8, "onComplete", "Staranim2", "onCompleteTarget" ,gameObject));
		iTween.FadeTo(Star1.gameObject,iTween.Hash("alpha",1,"time",0.1,"delay",2.8));
		
		iTween.MoveTo(Storebt.gameObject,iTween.Hash("x",0.73,"y",0.77,"z",2,"time",0.1, "delay", 0.8,"easetype", "easeInBack"));
		
		// With time 0 these tweens apply at once; Star2's onComplete also calls Staranim3.
		iTween.ScaleTo(Star2.gameObject,iTween.Hash("x",0,"y",0,"z",1,"time",0,"delay",0, "onComplete", "Staranim3", "onCompleteTarget" ,gameObject));
		iTween.FadeTo(Star2.gameObject,iTween.Hash("alpha",1,"time",0,"delay",0));
		iTween.ScaleTo(Star3.gameObject,iTween.Hash("x",0,"y",0,"z",1,"time",0,"delay",0));
		iTween.FadeTo(Star3.gameObject,iTween.Hash("alpha",1,"time",0,"delay",0));
	}
	
	void stareff1()
	{
		GameObject effectRef = (GameObject) Instantiate(effstar1, Effectstar1.transform.position, Effectstar1.transform.rotation);
		// Each burst is destroyed after one second, so repeated calls do not leave instances
		// behind.
		Destroy(effectRef,1f);
	}
	
	void stareff2()
	{
		GameObject effectRef = (GameObject) Instantiate(effstar1, Effectstar2.transform.position, Effectstar2.transform.rotation);
		Destroy(effectRef,1f);
	}
	void stareff3()
	{
		GameObject effectRef = (GameObject) Instantiate(effstar1, Effectstar3.transform.position, Effectstar3.transform.rotation);
		Destroy(effectRef,1f);
	}
	
	void effects()
	{
		GameObject effectRef = (GameObject) Instantiate(Effect, Effectposi.transform.position, Effectposi.transform.rotation);
		// Tints the cup gray at 0.6 on every channel, replacing the alpha of 0 set in Start.
		cupColor.r=0.6f;
		cupColor.g=0.6f;
		cupColor.b=0.6f;
		cupColor.a=0.6f;
		cup1.guiTexture.color=cupColor;
		Destroy(effectRef,1f);
	}
	void Staranim2()
	{
		if(mystar>=2)
		{
			
			iTween.ScaleTo(Star2.gameObject,iTween.Hash("x",0,"y",0,"z",1,"time",0,"delay",0, "onComplete", "Staranim3", "onCompleteTarget" ,gameObject));
			iTween.FadeTo(Star2.gameObject,iTween.Hash("alpha",1,"time",0,"delay",0));
		}
	}
	
	void Staranim3()
	{
		
		if(mystar>=3)
		{
			iTween.ScaleTo(Star3.gameObject,iTween.Hash("x",0,"y",0,"z",1,"time",0,"delay",0));
			iTween.FadeTo(Star3.gameObject,iTween.Hash("alpha",1,"time",0,"delay",0));
		}
	}
	
	void Update()
	{
		// Rotates 0.05 degrees about z each frame, so the spin speed follows the frame rate.
		raysbig.transform.Rotate(0f,0f,0.05f);
		if( Input.GetMouseButtonDown(0)  && WebViewTest.ismoreGamesShowing==false)
        {        
	        MovementControl( Input.mousePosition );
        }
	}

	void MovementControl(Vector2 position)
	{	
		// Unlike the other buttons, the store button does not check isStore; setting isStore here
		// blocks the checks that follow.
		if(Storebt.GetScreenRect().Contains(position))
		{
			iTween.MoveTo(StorePage.gameObject,iTween.Hash("x",0,"time",0.5,"delay",0));
			StorePage.SetActive(true);
			Store.mee.isStore=true;
			
		}
		if(MoreGamesBTN.GetScreenRect().Contains(position) && Store.mee.isStore==false)
		{
			Debug.Log("More Games");
				gameConfigs.moreGames();
	
		}
		if( LB.GetScreenRect().Contains( position ) && Store.mee.isStore==false )
		{
			Debug.Log("At Leadboard");
			// When the player is not signed in, a click only starts authentication, and a second
			// click is needed to show the leaderboard.
			if (!PlayGameServices.isSignedIn())
				                		{
				                			PlayGameServices.authenticate();
				                		}
				                		else
				                		{
				                			PlayGameServices.showLeaderboard(GSConfig.LB_1,GPGLeaderboardTimeScope.GPGLeaderboardTimeScopeAllTime);
				                		}
		}
		
      // Hit-tests fbGui, the texture assigned in the inspector and sized in Start, rather than the
      // Facebook texture found by name.
      if( fbGui.GetScreenRect().Contains( position )  && Store.mee.isStore==false)
			 {
                 Debug.Log("Facebook");
                 gameConfigs.postOnFacebook();
            }   
		
		if( ACH.GetScreenRect().Contains( position) && Store.mee.isStore==false)
		{
			Debug.Log("At Ach");
			if (!PlayGameServices.isSignedIn())
				                		{
				                			PlayGameServices.authenticate();
				                		}
				                		else
				                		{
				                			PlayGameServices.showAchievements();
				                		}
			
		}	
		
		if( HomeBTN.GetScreenRect().Contains( position ) && Store.mee.isStore==false)
		{
			Application.LoadLevel("menu_test");
		}
		
		print(Menu.CurrentLevel+":.."+"lvno.:"+PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		
		if( PlayBTN.GetScreenRect().Contains( position ) && PlayBTN.gameObject.activeInHierarchy && Store.mee.isStore==false)
		{
			// Example: CurrentLevel 5 gives the scene "Level5"; storing it in Menu.LevelNo lets
			// LevelFail's try-again reload the same scene.
			Menu.LevelNo="Level"+Menu.CurrentLevel;			
			Application.LoadLevel(Menu.LevelNo);
			
			// The unlock update still runs because LoadLevel completes only after this frame.
			if(Menu.CurrentLevel>=PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
			{
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked,Menu.CurrentLevel);
			}
			
		}
	}
}
