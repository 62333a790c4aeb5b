using UnityEngine;

/// <summary>
/// The GUI is laid out for a 1280x800 screen; FindAndFit scales a named element's inset to this screen.
/// </summary>
public class GUIUtils {
	
	static float buildTexPageWidth=1280f;
	static float buildTexPageHeight=800f;
	
	public static GUITexture FindAndFit(string name)
	{
		GUITexture gui=GameObject.Find(name).guiTexture;
		Rect inset=gui.pixelInset;
		float scalex=Screen.width/buildTexPageWidth;
		float scaley=Screen.height/buildTexPageHeight;
		gui.pixelInset=new Rect(inset.x*scalex,inset.y*scaley,inset.width*scalex,inset.height*scaley);
		return gui;
	}
}
