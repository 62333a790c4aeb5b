/*
 * Drives the level-failed screen. Start finds and fits the GUI textures, stretches a black overlay
 * over the whole screen, hides the Tryagain object and slides the title and buttons into place
 * with iTween. Each left click, unless the more-games web view is showing, goes to
 * MovementControl. That method tests the click against each button's screen rect and then returns
 * to the menu, reloads the level, opens the store page or shows more games. Once the store page is
 * open, Store.mee.isStore blocks the home and try-again buttons.
 */
using UnityEngine;
using System;

public class LevelFail : MonoBehaviour
{
	GUITexture Lvlfail;
	public static GameObject Tryagain;
	GUITexture Tryagainbtn;
	GUITexture MoreGamesBT;
	GUITexture HomeBT;
	 GUITexture StoreBT;
	public static GUITexture BlackScreen;
	public GameObject StorePage;
	
	void Start () {
			// StorePage starts hidden and is only activated by a store click in MovementControl.
			StorePage.SetActive(false);
		StoreBT=GUIUtils.FindAndFit("StoreBT");
		Tryagainbtn=GUIUtils.FindAndFit("Tryagainbtn");
		MoreGamesBT=GUIUtils.FindAndFit("MoreGamesBT");
		HomeBT=GUIUtils.FindAndFit("HomeBT");
		Lvlfail=GUIUtils.FindAndFit("Lvlfail");
		BlackScreen=GUIUtils.FindAndFit("BlackScreen");
		// pixelInset is in pixels, so sizing it to Screen.width and Screen.height covers the full
		// screen at any resolution.
		BlackScreen.guiTexture.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		Tryagain=GameObject.Find("Tryagain");
		// Tryagain is found before it is deactivated because GameObject.Find returns only active
		// objects; the static field keeps the reference afterwards.
		Tryagain.SetActive(false);
		iTween.MoveTo(Tryagainbtn.gameObject,iTween.Hash("x",0.47,"y",0.32,"z",2,"time",0.5,"delay",0.5,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(MoreGamesBT.gameObject,iTween.Hash("x",0.62,"y",0.32,"z",2,"time",0.5,"delay",0.5,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(HomeBT.gameObject,iTween.Hash("x",0.33,"y",0.32,"z",2,"time",0.6,"delay",0.5,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(Lvlfail.gameObject,iTween.Hash("x",0.25,"y",0.25,"z",0,"time",0.4,"delay",0.2,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(StoreBT.gameObject,iTween.Hash("x",0.66,"y",0.72,"z",2,"time",0.6,"delay",0.6,"easetype",iTween.EaseType.linear));
	}

	void Update()
	{	
		if( Input.GetMouseButtonDown(0) && WebViewTest.ismoreGamesShowing == false) {
			MovementControl( Input.mousePosition );
		}
	}
	
	void MovementControl(Vector2 position)
		{
				// Application.LoadLevel takes effect after the current frame, so the
				// crashcheck.Levelfail reset below still runs.
				if( HomeBT.GetScreenRect().Contains( position ) && HomeBT.gameObject.activeInHierarchy && Store.mee.isStore==false)
					{
						
					Application.LoadLevel("menu_test");
		            crashcheck.Levelfail =false; 
				
				}
		
		if( StoreBT.GetScreenRect().Contains( position ) && HomeBT.gameObject.activeInHierarchy)
		{
			
			// Slides the page to x 0 and sets isStore, which disables home and try-again while it
			// stays true.
			iTween.MoveTo(StorePage.gameObject,iTween.Hash("x",0,"time",0.5,"delay",0));
			StorePage.SetActive(true);
			Store.mee.isStore=true;
			
		}
		
	   if( Tryagainbtn.GetScreenRect().Contains( position ) && Tryagainbtn.gameObject.activeInHierarchy && Store.mee.isStore==false)
			{
			
	              // Reloads the scene named by Menu.LevelNo, which Levelcomplete sets to "Level"
	              // plus the level number.
	              Application.LoadLevel(Menu.LevelNo);	
                  crashcheck.Levelfail =false; 
				
				}

            if (MoreGamesBT.GetScreenRect().Contains(position) && MoreGamesBT.gameObject.activeInHierarchy)
        {
            Debug.Log("More Game");
            gameConfigs.moreGames();
        }
	}		
}
