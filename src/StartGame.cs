/*
 * Runs a level's start countdown and starts the train when it expires or when the player taps the
 * start text. The static initTime, set by the level-select screens before loading, gives the
 * countdown length, and startTime marks when it began. OnGUI recomputes and draws the remaining
 * time each call, sounds horns and runs the 3-2-1 animation at fixed seconds. AddForce.TrainStart
 * is the shared flag that ends the countdown; every animation step and the tick loop check it.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
    // Declare GUIStyles
    GUIStyle myStyle = new GUIStyle();
	
	GUITexture startbt;
	GUITexture one;
	GUITexture two;
	GUITexture three;
	Vector3 goposi=new Vector3(0.5f,0.77f,1);
	
	public static int LevelNum =1;
	/// <summary>
	/// Seconds on the countdown; it is set before this scene loads and read again in Start and
	/// every OnGUI call.
	/// </summary>
	public static int initTime =30;
	
	// Declare Time Variables
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	int displaySeconds;
	int displayMinutes;
	int countDownSeconds;
	// The second that the checks in OnGUI last saw, so each acts once, not on every call.
	int shownTime;
	// Declare Display Variables
	public static  GameObject SoundManger;
	GameObject TimeAnim;
	string timstring;
	string text;
	public static bool StartTimer;
	public Font myFont;
	public static int totalTime;
	public static int remainsTime;
	
	public static int crashtime;
	
	// Use this for initialization
    void Start()
    {
		Debug.Log("Run Action At Start");
		if(gameConfigs.mee)
		{gameConfigs.mee.runActions(LoadXML.INGAME_page,Menu.CurrentLevel);
		}
		
		SoundManger = GameObject.Find("SoundManger");
		AddForce.TrainStart = false;
		
		startbt = GUIUtils.FindAndFit("StartTxt");
		one = GUIUtils.FindAndFit("one");
		two = GUIUtils.FindAndFit("two");
		three = GUIUtils.FindAndFit("three");
		TimeAnim =GameObject.Find("123");
		timer();
		SoundManger.GetComponent<sounds>().Timer();
		// Copies the starting time into a static field that other code can read after the
		// countdown begins.
		crashtime=initTime;
        startTime = Time.time;
    }
	
	void timer()
	{
		// Reschedules itself every 0.8 s and plays a tick until the train starts, so the ticks
		// stop by themselves.
		if(!AddForce.TrainStart)
		{
			Invoke("timer",0.8f);
			SoundManger.GetComponent<sounds>().Timer();
		}
	}
    void Update()
    {
		if (Input.GetMouseButtonDown(0)) {
		MovementControl(Input.mousePosition);
		}
    }
   string timeconverting(int tottim)
    {
			// Both parts use absolute values, so -65 gives 1 minute and 5 seconds, shown as
			// "01:05".
			int tempsec = Mathf.Abs(tottim % 60);
			
			int tempmin=Mathf.Abs(tottim / 60);
			
			return string.Format("{0:00}:{1:00}", tempmin,tempsec);
    }
	public static void ResetTimer(){
		// Moving startTime to now restarts the countdown from the full initTime on the next OnGUI
		// call.
		startTime = Time.time;
		print("timer reset");
		print("...:="+Application.loadedLevel+"...");
		print(Menu.CurrentLevel+"..StartCurrentLevel");
	}

	
	void twos()
	{
		// Second step of the 3-2-1 chain: slides "three" up off screen and "two" in, then hands
		// over to ones. If the train has started, the number display is hidden instead.
		if(AddForce.TrainStart==false)
		{
			iTween.MoveTo (three.gameObject, iTween.Hash (
					               "x", goposi.x,
					              "y", 1.2f,
					              "z", goposi.z,
					                                 "time", 0.5f,
	                                "delay", 0.3f,
								  "easetype","easeOutBack"));
			
			iTween.MoveTo (two.gameObject, iTween.Hash ("x", goposi.x,
					              "y", goposi.y,
					              "z", goposi.z,
	                                "time", 1.0f,
	                                "delay", 0.3f,
					                        "easetype","easeOutBack",
									"onComplete","ones","onCompleteTarget",gameObject));
			
		}
		else
		{
			TimeAnim.SetActive(false);
			
		}
	}
	
	/// <summary>
	/// Third step: replaces "two" with "one" and hands over to threes, which only removes "one".
	/// </summary>
	void ones()
	{
		if(AddForce.TrainStart==false)
		{
			iTween.MoveTo (two.gameObject, iTween.Hash (
					               "x", goposi.x,
					              "y", 1.2f,
					              "z", goposi.z,
					                                 "time", 0.5f,
	                                "delay", 0.3f,
								  "easetype","easeOutBack"));
			
			iTween.MoveTo (one.gameObject, iTween.Hash ("x", goposi.x,
					              "y", goposi.y,
					              "z", goposi.z,
	                                "time", 1.0f,
	                                "delay", 0.3f,
					                        "easetype","easeOutBack",
									"onComplete","threes","onCompleteTarget",gameObject));
		}else
		{
			TimeAnim.SetActive(false);
			
		}
	}
	
	void threes()
	{
		if(AddForce.TrainStart==false)
		{
			iTween.MoveTo (one.gameObject, iTween.Hash (
					               "x", goposi.x,
					              "y", 1.2f,
					              "z", goposi.z,
					                                 "time", 0.5f,
	                                "delay", 0.0f,
								  "easetype","easeOutBack"));
		}else
		{
			TimeAnim.SetActive(false);
			
		}
	}
	
    void OnGUI()
    {
		// The time is only recomputed before the train starts, so the label then keeps showing the
		// last value.
		if(AddForce.TrainStart==false)
		{
        //Setting some styles
        myStyle.font = myFont;
        myStyle.normal.textColor = Color.white;
        myStyle.fontSize = Screen.width / 48;
        // Calculate remaining time
        float timer = Time.time - startTime;
			// initTime 40 with 12.6 s elapsed rounds 27.4 to 27, shown as "00:27".
			totalTime = (int)Mathf.Round(initTime-timer);
        restSeconds = countDownSeconds - timer;
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		text=timeconverting(roundedRestSeconds);
		timstring=timeconverting(totalTime);
		}
        // Finaly display time
        // Display Label
			GUI.Label(new Rect( Screen.width/2.02f,Screen.height/64f, Screen.width/3, Screen.height/3),
					// Output
			          timstring, myStyle);
			bool newSecond = totalTime != shownTime;
			shownTime = totalTime;
			// At 3 seconds left "three" slides in, and its onComplete starts the twos, ones,
			// threes chain.
			if(totalTime==3 && AddForce.TrainStart==false && newSecond)
			{
				iTween.MoveTo (three.gameObject, iTween.Hash (
					               "x", goposi.x,
					              "y", goposi.y,
					              "z", goposi.z,
					                                 "time", 1.0f,
	                                "delay", 0.3f,
					                        "easetype","easeOutBack",
									"onComplete","twos","onCompleteTarget",gameObject));
			}
			
			// A horn sounds at 25, 20, 15, 10 and 5 seconds left.
			if(totalTime==25 && AddForce.TrainStart == false && newSecond){
				SoundManger.GetComponent<sounds>().HornSound();
			}
			if(totalTime==20 && AddForce.TrainStart == false && newSecond){
				SoundManger.GetComponent<sounds>().HornSound();
			}
			if(totalTime==15 && AddForce.TrainStart == false && newSecond){
				SoundManger.GetComponent<sounds>().HornSound();
			}
			if(totalTime==10 && AddForce.TrainStart == false && newSecond){
				SoundManger.GetComponent<sounds>().HornSound();
			}
			if(totalTime==5 && AddForce.TrainStart == false && newSecond){
				SoundManger.GetComponent<sounds>().HornSound();
			}
			
			// The string check also fires when the rounded time reaches zero. Setting TrainStart
			// first makes this block run only once, and StopTrain plays the stop sound 2 s later.
			if(timstring == "00:00" && AddForce.TrainStart==false)
			{
				AddForce.TrainStart=true;
				Invoke("StopTrain",2);
				SoundManger.GetComponent<sounds>().TrainEngine();
				camMove.me.isstart=true;
				
			}
    }
	
	void StopTrain()
	{
		SoundManger.GetComponent<sounds>().TrainStop();
	}
	
	void MovementControl(Vector2 position)
	{
		// A tap on the visible start text starts the train at once, skipping the rest of the
		// countdown.
		if(startbt.guiTexture.GetScreenRect().Contains(position) && startbt.gameObject.activeInHierarchy)
			{
					SoundManger.GetComponent<sounds>().TrainStart();
					AddForce.TrainStart =true;
				camMove.me.isstart=true;
			}
		}
}
