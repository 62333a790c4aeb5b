/*
 * Runs an in-game store panel that slides on and off screen and turns taps on its buy buttons into
 * named messages. Start records this instance in the static mee, adds a JStore component to the
 * same GameObject and slides StorePage to x 0. Each click in Update goes to clickcontrol, where
 * the Back button slides the panel away and each buy button sends one SendMessage to this
 * GameObject's components.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	
	GUITexture Storeimg;
	GUITexture StoreBlack;
	GUITexture Back;
	
	GUITexture storebg;
	GUITexture buy1;
	GUITexture buy2;
	GUITexture buy3;
	GUITexture buy4;
	GUITexture buy5;
	GUITexture buy6;
	GUITexture storelist;
	GUITexture boardstore;

	Color col;
	
	GameObject storepage;
	GUITexture[] Buy=new GUITexture[6];
	Vector3[] BuyPosi=new Vector3[6];
	public static GameObject StorePage;
	
	public static Store mee;
	public bool isStore;
	
	JStore meStore;
	// Use this for initialization
	void Start () 
	{
		mee=this;
		meStore=gameObject.AddComponent<JStore>();
		
		storepage=GameObject.Find("storepage");
		buy1 =GUIUtils.FindAndFit("buy1");
		buy2 =GUIUtils.FindAndFit("buy2");
		buy3 =GUIUtils.FindAndFit("buy3");
		buy4 =GUIUtils.FindAndFit("buy4");
		buy5 =GUIUtils.FindAndFit("buy5");
		buy6 =GUIUtils.FindAndFit("buy6");
		storelist =GUIUtils.FindAndFit("storelist");
		boardstore =GUIUtils.FindAndFit("boardstore");
		StorePage = GameObject.Find("StorePage");
		StoreBlack =GUIUtils.FindAndFit("StoreBlack");
		Back =GUIUtils.FindAndFit("Back");
		// Stretches the dark backdrop to cover the full screen in pixels.
		StoreBlack.guiTexture.pixelInset = new Rect(0.0f, 0.0f, Screen.width,Screen.height);
		
		iTween.MoveTo (StorePage.gameObject, iTween.Hash ("x",0,
						   "time",0.5f,
		  				"delay",0));
	}
	
	void OffBtn1()
	{
		// A hidden buy1 no longer responds, because clickcontrol checks activeInHierarchy.
		buy1.gameObject.SetActive(false);
	}
	void clickcontrol(Vector2 pos)
	{
			if(Back.guiTexture.GetScreenRect().Contains(pos))
			{
						// Sliding to x 3 moves the panel off screen, and isStore records that the
						// store is closed.
						iTween.MoveTo (StorePage.gameObject, iTween.Hash ("x",3,
						   "time",0.5f,
		  				"delay",0));
				isStore=false;
		 }
			
		if(buy1.guiTexture.GetScreenRect().Contains(pos) && buy1.gameObject.activeInHierarchy){
			
			
			print("no ads willcome");
			
			 // SendMessage reaches every component on this GameObject that has a method with this
			 // name, including the JStore added in Start.
			 SendMessage("NoAdsClick"); 
		}
			if(buy2.guiTexture.GetScreenRect().Contains(pos) && buy2.gameObject.activeInHierarchy)
			{
				 	SendMessage("AddFiveSecond");
					print("5 seconds purchased");
			}
			
			if(buy3.guiTexture.GetScreenRect().Contains(pos) && buy3.gameObject.activeInHierarchy)
			{
					SendMessage("AddTenSecound");
					print("10 seconds purchased");
				
				
			}
			if(buy4.guiTexture.GetScreenRect().Contains(pos) && buy4.gameObject.activeInHierarchy)
			{
					SendMessage("AddThirtySecond");
					print("30 seconds purchased");
				
			}
			if(buy5.guiTexture.GetScreenRect().Contains(pos) && buy5.gameObject.activeInHierarchy)
			{
					SendMessage("Add1Minute");
					print("60 seconds purchased");
				
			}
			if(buy6.guiTexture.GetScreenRect().Contains(pos) && buy6.gameObject.activeInHierarchy)
			{
					SendMessage("Add2Minutes");
					print("180 seconds purchased");
				
			}
	}
	// Update is called once per frame
	void Update () 
	{
		// Clicks are ignored while the more-games view is showing, so taps on it do not reach the
		// store buttons.
		if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing) {
			clickcontrol(Input.mousePosition);
		}
	}
}
