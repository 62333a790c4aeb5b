/*
 * Drives a level-select screen of three map pages, each holding ten of thirty level buttons, and
 * starts the chosen level. Start gathers the GUI textures, hides every level button and slides the
 * first map in. When a map's slide finishes, iTween calls one of the CheckLevelLocks methods to
 * reveal that page's ten buttons. Each click in Update goes to clickcontrol, which handles Home,
 * page turns and level picks. A level pick writes the shared static fields on Menu and StartGame
 * before loading the level scene.
 */
using UnityEngine;

public class SelectLevel : MonoBehaviour {
	
	/// <summary>
	/// Colour given to level buttons; LockAnim leaves it at half grey with alpha 0.5 so the
	/// CheckLevelLocks methods show buttons in that tint.
	/// </summary>
	Color col;
	
	GUITexture map1;
	GUITexture map2;
	GUITexture map3;
	
	GUITexture NextBt;
	GUITexture BackBt;
	
	GUITexture Levelselect;
	GUITexture Home;
	GUITexture BlackScreen;
	
	
	/// <summary>
	/// Slot k holds the object named "Level"+(k+1), so levels 1..30 map to indices 0..29.
	/// </summary>
	GUITexture[] Levels=new GUITexture[30];
	Vector3[] LvlPosi=new Vector3[30];
	int lvn;
	/// <summary>
	/// A map at mapposiShown is on screen; x -2 parks it off to the left and x 1 off to the right,
	/// with y and z the same in all three.
	/// </summary>
	Vector3 mapposiShown=new Vector3(0,-0.02f,1);
	Vector3 mapposiLeft=new Vector3(-2,-0.02f,1);
	Vector3 mapposiRight=new Vector3(1,-0.02f,1);
	
	/// <summary>
	/// Page state: 1 is map1, 2 is map2 reached by Next, 3 is map3, and 4 is map2 reached by Back.
	/// States 2 and 4 act the same on both buttons.
	/// </summary>
	int count=1;
	// Use this for initialization
	void Start () 
	{
		Home =GUIUtils.FindAndFit("Home");
		BlackScreen =GUIUtils.FindAndFit("BlackScreen");
		// Stretches the black backdrop to the full screen in pixels, whatever fitting FindAndFit
		// applied.
		BlackScreen.guiTexture.pixelInset = new Rect(0.0f, 0.0f, Screen.width,Screen.height);
		Levelselect =GUIUtils.FindAndFit("Levelselect");
		NextBt=GUIUtils.FindAndFit("NextBt");
		BackBt=GUIUtils.FindAndFit("BackBt");
		 
		BackBt.gameObject.SetActive(false);
		
		map1=GUIUtils.FindAndFit("Map1");
		map2=GUIUtils.FindAndFit("Map2");
		map3=GUIUtils.FindAndFit("Map3");
		
		// Also caches each button's starting position; a missing "LevelN" object would stop Start
		// here.
		for(int i=1;i<=Levels.Length;i++)
		{
			Levels[i-1]=GUIUtils.FindAndFit("Level"+i);
			LvlPosi[i-1]=Levels[i-1].transform.position;
			lvn=0;
		}
		// Buttons must be hidden before map1 arrives, since CheckLevelLocks reveals levels 1-10
		// only when the slide ends.
		LockAnim();
		iTween.MoveTo (Levelselect.gameObject, iTween.Hash ("x",0.3f,"y",0.88f,"z",3,"time",0.5f,"delay",0.2f,"easetype","easeOutBack"));
		iTween.MoveTo (map1.gameObject, iTween.Hash ("x",mapposiShown.x,"y",mapposiShown.y,"z",mapposiShown.z,"time",1.0f,"delay",0.4f,"onComplete","CheckLevelLocks","onCompleteTarget",gameObject));
		// The 0.45 s delay lets the level-complete action run after the title and map slides have
		// started.
		Invoke("LevelComAd",0.45f);
		
	}

	void LevelComAd(){
			print(" add in Level complete");
			gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page,Menu.CurrentLevel);
		}
	
	void LockAnim()
	{
		// Alpha is zeroed first so the buttons being hidden get a transparent colour; the fields
		// after the loop prepare the tint for the next reveal.
		col.a=0.0f;
		for(int i=1;i<=Levels.Length;i++)
		{
			Levels[i-1].gameObject.guiTexture.color=col;
			Levels[i-1].gameObject.SetActive(false);
		}
		col.r=0.5f;
		col.g=0.5f;
		col.b=0.5f;
		col.a=0.5f;
	}
	
	/// <summary>
	/// Runs as map1's onComplete and reveals indices 0-9; CheckLevelLocks2 and CheckLevelLocks3 do
	/// the same for 10-19 and 20-29.
	/// </summary>
	void CheckLevelLocks()
	{
        for (int i = 1; i <= 10; i++)
		{
			Levels[i-1].gameObject.guiTexture.color=col;
			Levels[i-1].gameObject.SetActive(true);
			print("heloo");
		}
	}
    void CheckLevelLocks2() {
        for (int i = 11; i <= 20; i++) {
            Levels[i - 1].gameObject.guiTexture.color = col;
            Levels[i - 1].gameObject.SetActive(true);
            print("heloo");
        }
    }
    void CheckLevelLocks3() {
        for (int i = 21; i <= 30; i++) {
            Levels[i - 1].gameObject.guiTexture.color = col;
            Levels[i - 1].gameObject.SetActive(true);
            print("heloo");
        }
    }
	void clickcontrol(Vector2 pos)
	{
		// There is no return after loading Menu, so the checks below still run for the same click.
		if(Home.guiTexture.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("Menu");
		}
		if(NextBt.guiTexture.GetScreenRect().Contains(pos)){
			// From page 1 Next slides map1 left and brings map2 in, then enables Back. From 2 or 4
			// it slides map2 left, brings map3 in and hides Next, because there is no fourth page.
			if(count==1)
			{
				count=2;
				lvn=10;
				LockAnim();
				iTween.MoveTo (map1.gameObject, iTween.Hash ("x",mapposiLeft.x,"y",mapposiLeft.y,"z",mapposiLeft.z,"time",1.0f,"delay",0.2f));
				iTween.MoveTo (map2.gameObject, iTween.Hash ("x",mapposiShown.x,"y",mapposiShown.y,"z",mapposiShown.z,"time",1.0f,"delay",0.4f,"onComplete","CheckLevelLocks2","onCompleteTarget",gameObject));
				BackBt.gameObject.SetActive(true);
			}
			else if(count==2 || count==4){
				count=3;
				lvn=30;
				LockAnim();
				iTween.MoveTo (map2.gameObject, iTween.Hash ("x",mapposiLeft.x,"y",mapposiLeft.y,"z",mapposiLeft.z,"time",1.0f,"delay",0.2f));
				iTween.MoveTo (map3.gameObject, iTween.Hash ("x",mapposiShown.x,"y",mapposiShown.y,"z",mapposiShown.z,"time",1.0f,"delay",0.4f,"onComplete","CheckLevelLocks3","onCompleteTarget",gameObject));
				NextBt.gameObject.SetActive(false);
			}
		}
		
		if(BackBt.guiTexture.GetScreenRect().Contains(pos)){
			// From page 3 Back slides map3 off to the right and map2 back in, showing Next again.
			if(count==3){
				count=4;
				lvn=10;
				LockAnim();
				iTween.MoveTo (map3.gameObject, iTween.Hash ("x",mapposiRight.x,"y",mapposiLeft.y,"z",mapposiLeft.z,"time",1.0f,"delay",0.2f));
				iTween.MoveTo (map2.gameObject, iTween.Hash ("x",mapposiShown.x,"y",mapposiShown.y,"z",mapposiShown.z,"time",1.0f,"delay",0.4f,"onComplete","CheckLevelLocks2","onCompleteTarget",gameObject));
				NextBt.gameObject.SetActive(true);
			}
			else if(count==4 || count==2)
			{
				// Reached from state 2 or 4: map2 leaves to the right, map1 returns, and Back is
				// hidden on the first page.
				count=1;
				lvn=0;
				LockAnim();
				iTween.MoveTo (map2.gameObject, iTween.Hash ("x",mapposiRight.x,"y",mapposiLeft.y,"z",mapposiLeft.z,"time",1.0f,"delay",0.2f));
				iTween.MoveTo (map1.gameObject, iTween.Hash ("x",mapposiShown.x,"y",mapposiShown.y,"z",mapposiShown.z,"time",1.0f,"delay",0.4f,"onComplete","CheckLevelLocks","onCompleteTarget",gameObject));
				BackBt.gameObject.SetActive(false);
			}
		}
		
		// Only active buttons react, so buttons on hidden pages, or waiting for a map slide to
		// finish, ignore clicks even where their rectangles overlap.
		for(int i=1;i<=Levels.Length;i++)
		{
			    if (Levels[i-1].guiTexture.GetScreenRect().Contains(pos) && Levels[i-1].gameObject.activeInHierarchy)
			    {
					Menu.CurrentLevel=i;
					Menu.LevelNo = "Level" + i;
                    // Level 1 opens the Help scene instead of its own scene, and no start time is
                    // set for it.
                    if (i == 1) {
                        Application.LoadLevel("Help");
                    }
					else if(i>20){
					    // Levels above 20 load a scene numbered ten higher, for example button 21
					    // loads "Level31".
					    Menu.LevelNo = "Level" + (i+10);
                        Application.LoadLevel(Menu.LevelNo);
					int[] Game_Time= PlayerPrefsX.GetIntArray("gameEnum.RemainingTime");
					// The start time is 10 seconds plus the saved remaining time stored one slot
					// back; for level 5 that is index 3, so a stored 12 gives initTime 22.
					StartGame.initTime=10 + Game_Time[i-2];
					}
                    else {
						Application.LoadLevel(Menu.LevelNo);
						int[] Game_Time= PlayerPrefsX.GetIntArray("gameEnum.RemainingTime");
						StartGame.initTime=10 + Game_Time[i-2];
					}
            	}
		}
	}
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown(0)) {
            clickcontrol(Input.mousePosition);
		}
	}
}
