// The example host, standing in for the Unity player and the game's scenes (editor data that is not in
// the repository): it builds each scene's objects in code, loads one, runs frames and feeds taps.
//   dotnet run --project example -- [SCENE] [STEP...]
// Steps: tap:NAME, drag:PX, wait:S, crash, load:SCENE, show. The engine's log is the output.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Game
{
	static Game()
	{
		Loop.Register("menu_test", MenuScene);
		Loop.Register("Menu", MenuScene);
		Loop.Register("SelectLevel", SelectLevelScene);
		Loop.Register("SelectLevelNew", MapScene);
		Loop.Register("Help", () => { });
		for (int i = 1; i <= 40; i++)
			Loop.Register("Level" + i, LevelScene);
		Loop.Register("LevelComplete", LevelCompleteScene);
	}

	public static void Main(string[] args)
	{
		Start(args.FirstOrDefault() ?? "menu_test");
		Steps(args.Skip(1).ToArray());
	}

	/// <summary>Starts the game afresh in the scene, with the ad SDK's persistent object, and runs a second.</summary>
	public static void Start(string scene)
	{
		Loop.Reset();
		var sdk = new GameObject("gameConfigs");
		Object.DontDestroyOnLoad(sdk);
		gameConfigs.mee = sdk.AddComponent<gameConfigs>();
		Loop.Load(scene);
		Wait(1);
	}

	public static void Steps(params string[] steps)
	{
		foreach (var step in steps)
		{
			string[] part = step.Split(':');
			switch (part[0])
			{
				case "tap": Tap(part[1]); break;
				case "drag": Drag(float.Parse(part[1], CultureInfo.InvariantCulture)); break;
				case "wait": Wait(float.Parse(part[1], CultureInfo.InvariantCulture)); break;
				case "crash": GameObject.Find("train").transform.SendMessage("OnCollisionEnter"); Loop.Frame(); break;
				case "load": Application.LoadLevel(part[1]); Loop.Frame(); break;
				case "show": Show(); break;
				default: Debug.Log("unknown step " + step); break;
			}
		}
	}

	static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60); i++)
			Loop.Frame();
	}

	/// <summary>Presses at the centre of the object's GUI rect, or at its collider's screen point, and releases two frames later.</summary>
	static void Tap(string name)
	{
		var target = GameObject.Find(name);
		if (target == null)
		{
			Debug.Log("tap: no active " + name);
			return;
		}
		Vector3 point;
		if (target.GetComponent<BoxCollider>() != null)
			point = Camera.main.WorldToScreenPoint(target.transform.position);
		else
		{
			Rect rect = target.guiTexture.GetScreenRect();
			point = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
		}
		if (point.x < 0 || point.y < 0 || point.x >= Screen.width || point.y >= Screen.height)
		{
			Debug.Log("tap: " + name + " is off the screen");
			return;
		}
		Loop.Press(point);
		Loop.Frame();
		Loop.Frame();
		Loop.Release();
		Loop.Frame();
	}

	static void Drag(float pixels)
	{
		var point = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
		Loop.Press(point);
		Loop.Frame();
		for (int i = 0; i < 10; i++)
		{
			point.x += pixels / 10;
			Loop.Move(point);
			Loop.Frame();
		}
		Loop.Release();
		Loop.Frame();
	}

	static void Show()
	{
		foreach (var gui in Object.FindObjectsOfType<GUITexture>().Where(g => g.enabled))
		{
			Rect rect = gui.GetScreenRect();
			Debug.Log($"show {gui.name} ({rect.x:0}, {rect.y:0}, {rect.width:0}, {rect.height:0})");
		}
	}

	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
	{
		var o = new GameObject(name);
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>A GUI element at a place in screen fractions, 80x40 pixels around it.</summary>
	static GUITexture Gui(string name, float x, float y, GameObject parent = null)
	{
		var gui = Obj(name, x, y, parent).AddComponent<GUITexture>();
		gui.pixelInset = new Rect(-40, -20, 80, 40);
		return gui;
	}

	static void MenuScene()
	{
		string[] column = { "settings", "achivment", "play", "moregames", "leaderboard", "strip" };
		for (int i = 0; i < column.Length; i++)
			Gui(column[i], column[i] == "play" ? 0.91f : 0.94f, 0.93f - 0.07f * i);
		Gui("prw", 0.3f, 0.5f);
		string[] panel = { "optionsbox", "home", "soundon", "moregamesn" };
		var menu = Obj("menu").AddComponent<menunew>();
		menu.settingsarr = panel.Select((name, i) => Gui(name, 0.5f, 0.51f - 0.07f * i)).ToArray();
	}

	static void SelectLevelScene()
	{
		Gui("Home", 0.05f, 0.93f);
		Gui("BlackScreen", 0, 0);
		Gui("Levelselect", 0.3f, 0.88f);
		Gui("NextBt", 0.9f, 0.1f);
		Gui("BackBt", 0.1f, 0.1f);
		for (int i = 1; i <= 3; i++)
			Gui("Map" + i, 1, -0.02f);
		for (int i = 0; i < 30; i++)
			Gui("Level" + (i + 1), 0.1f + 0.09f * (i % 10), 0.6f - 0.15f * (i / 10));
		Obj("SelectLevel").AddComponent<SelectLevel>();
	}

	/// <summary>The map: levels one world unit apart in a row, the camera panning over them.</summary>
	static void MapScene()
	{
		var camera = Obj("Main Camera", 0.166f, 0);
		camera.AddComponent<Camera>();
		Obj("Home", -7, 4, camera).AddComponent<BoxCollider>();
		Obj("MAP");
		for (int i = 1; i <= 30; i++)
			Obj("Lv" + i, -7 + 1.05f * (i - 1), 0).AddComponent<BoxCollider>();
		var select = camera.AddComponent<SelectLevelNew>();
		select.Effect = Obj("Effect");
		select.titleGui = Gui("title", 0.5f, 0.9f);
	}

	/// <summary>The store page, off the screen to the right; built first so Store starts before the page is hidden.</summary>
	static GameObject StoreScene()
	{
		var page = Obj("StorePage", 3, 0);
		foreach (var name in new[] { "storepage", "storelist", "boardstore" })
			Gui(name, 0.5f, 0.75f, page);
		for (int i = 1; i <= 6; i++)
			Gui("buy" + i, 0.15f * i - 0.05f, 0.5f, page);
		Gui("StoreBlack", 0, 0, page);
		Gui("Back", 0.9f, 0.9f, page);
		page.AddComponent<Store>();
		return page;
	}

	static void LevelScene()
	{
		var page = StoreScene();
		var soundManger = Obj("SoundManger");
		soundManger.AddComponent<AudioSource>();
		var clips = soundManger.AddComponent<sounds>();
		foreach (var field in typeof(sounds).GetFields())
			field.SetValue(clips, new AudioClip { name = field.Name });
		Gui("StartTxt", 0.5f, 0.1f);
		var digits = Obj("123");
		foreach (var name in new[] { "one", "two", "three" })
			Gui(name, 0.5f, -0.2f, digits);
		var panel = Obj("Tryagain");
		Gui("Tryagainbtn", 0.47f, 0.32f, panel);
		Gui("MoreGamesBT", 0.62f, 0.32f, panel);
		Gui("HomeBT", 0.33f, 0.32f, panel);
		Gui("Lvlfail", 0.25f, 0.25f, panel);
		Gui("StoreBT", 0.66f, 0.72f, panel);
		Gui("BlackScreen", 0, 0, panel);
		Obj("LevelFail").AddComponent<LevelFail>().StorePage = page;
		Obj("train").AddComponent<crashcheck>();
		var camera = Obj("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<camMove>();
		Obj("StartGame").AddComponent<StartGame>();
	}

	static void LevelCompleteScene()
	{
		var page = StoreScene();
		Gui("Board", 0.5f, 0.6f);
		foreach (var name in new[] { "Effectposi", "Effectstar1", "Effectstar2", "Effectstar3", "raysbig" })
			Obj(name);
		Gui("cup1", 0.5f, 0.65f);
		Gui("HomeBTN", 0.65f, 0.3f);
		Gui("MoreGamesBTN", 0.73f, 0.15f);
		Gui("PlayBTN", 0.4f, 0.3f);
		Gui("LevelcomTxt", 0.286f, 0.835f);
		Gui("LevelStars", 0.15f, 0.02f);
		Gui("LB", 0.2f, 0.3f);
		Gui("ACH", 0.28f, 0.3f);
		var facebook = Gui("Facebook", 0.05f, 0.6f);
		Gui("Store", 0.73f, 0.77f);
		for (int i = 1; i <= 3; i++)
			Gui("Star" + i, 0.3f + 0.1f * i, 0.7f);
		var complete = Obj("LevelComplete").AddComponent<Levelcomplete>();
		complete.StorePage = page;
		complete.fbGui = facebook;
	}
}
