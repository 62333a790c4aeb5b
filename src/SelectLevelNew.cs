/*
 * Drives a level-select screen where thirty level objects sit on a map that the player drags
 * sideways, and a tap on one loads it. Start shows only as many levels as the saved unlock count
 * allows. Update turns horizontal pointer drags into movement of this object with inertia and
 * clamps it. On release, MovementControl raycasts from the main camera to find a tapped level or
 * the Home object.
 */
using UnityEngine;

public class SelectLevelNew : MonoBehaviour {
	
	GUITexture AllLevels1;
	GUITexture AllLevels2;
	
	Ray ray = new Ray();
	RaycastHit hit = new RaycastHit();
	GameObject[] Levels;
	Vector3[] LvlPosi=new Vector3[30];
	public int LevelsNo=1;
	GameObject MAP;
	Vector3[] Ls_effectsposi = new Vector3[30];
	float minimumDrag = 20.0f;
	Vector3 camdif = new Vector3();
	Vector3 initposi = new Vector3();
	Vector3 diff = new Vector3();
	float XX;
	float YY;
	
	float tempx;
	float tempy;
	Vector2 currentPos;
	float offset = 0.0023f;
	
	bool canPlayerMove=false;
	string levelName;
	bool onpress = false;
	float xdiff;
	float initx;
	bool isMoving;
	public GameObject Effect;
	Vector3 speed = new Vector3(0,2f,0);
	public GUITexture titleGui;
	float buildTexPageWidth=1280f;
	float buildTexPageHeight=800f;
	// Use this for initialization
	void Start () 
	{
		// Scales the title from a 1280x800 layout; on a 1920x1080 screen 466x189 becomes 699 by
		// about 255 pixels.
		GuiTextureSizer(titleGui,466,189);
		Input.multiTouchEnabled = false;
		isMoving = false;
		MAP = GameObject.Find("MAP");
		Levels = new GameObject[30];
		LvlPosi = new Vector3[LevelsNo]; 
		for(int i=1;i<=Levels.Length;i++)
		{
			Levels[i-1]=GameObject.Find("Lv"+i);
			Levels[i-1].SetActive (false);
		}
		Debug.Log(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		// With LevelsUnlocked at 4, Lv1 to Lv4 are shown and the rest stay hidden, so they cannot
		// be hit by the raycast.
		for(int i=0;i<PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);i++){
			Levels[i].SetActive (true);
		}
		Invoke("LevelComAd",0.55f);
		
		
	}
	
	 void LevelComAd(){
		print(" add in Level complete");
		gameConfigs.mee.runActions(LoadXML.LEVELCOMPLETE_page,Menu.CurrentLevel);
	}
	// Update is called once per frame
	void Update () 
	{
		Effect.transform.Rotate(speed);
		if (Input.GetMouseButtonDown(0)) {
			onpress = true;
			initx = Input.mousePosition.x;
		}
		if(Input.GetMouseButtonUp(0))
		{
			onpress = false;
			MovementControl(Input.mousePosition);
		}
		// Uses the xdiff from the previous frame, so a release after a drag wider than half a
		// pixel per frame counts as a drag, not a tap.
		if(xdiff<-0.5f || xdiff>0.5f)
			isMoving = true;
		else
			isMoving = false;
		
		if(onpress == true){
			
			xdiff = Input.mousePosition.x - initx;
			initx = Input.mousePosition.x;
			// While pressed, each frame's pointer change becomes a fraction of screen width. After
			// release the offset shrinks by 5% per frame, giving a coasting stop.
			offset = xdiff/Screen.width;
		}else
			offset = offset*0.95f;
		
		transform.Translate(-offset,0,0);
		// Keeps the map's x between 0.166 and 15.78.
		if(transform.position.x < 0.166f){
			transform.position = new Vector3(0.166f,transform.position.y,transform.position.z);
		}
		else if(transform.position.x > 15.78f){
			
			transform.position = new Vector3(15.78f,transform.position.y,transform.position.z);
		}
	}
	
	void MovementControl(Vector2 position)
	{
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(ray,out hit))
		{
				if (hit.transform.name=="Home")
				{
					Application.LoadLevel("menu_test");
				}
			for(int i=1;i<=Levels.Length;i++)
			{
				if (hit.transform.name=="Lv"+i && !isMoving)
				{
						Menu.CurrentLevel=i;
						Menu.LevelNo = "Level" + i;
						// Every level chosen here starts with 30 seconds plus any saved
						// ExtraSeconds.
						StartGame.initTime = 30+ PlayerPrefs.GetInt("ExtraSeconds");
						Debug.Log("Time Set To 30 Here");
						if (i == 1) {
							Application.LoadLevel("Help");
							Debug.Log ("What Is this");
						}
						else {
							Application.LoadLevel(Menu.LevelNo);
						}
				}
			}
		}
	}
	
      /// <summary>
      /// Sizes a GUITexture in pixels relative to the 1280x800 reference layout, anchored at the
      /// inset origin.
      /// </summary>
      void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight) {
        guitextureName.pixelInset = new Rect(0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight));
    }
}
