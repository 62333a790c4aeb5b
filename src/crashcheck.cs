using UnityEngine;

/// <summary>
/// On the train: a collision fails the level and shows the panel that LevelFail hid.
/// </summary>
public class crashcheck : MonoBehaviour {
	
	public static bool Levelfail;
	
	void OnCollisionEnter()
	{
		Levelfail=true;
		LevelFail.Tryagain.SetActive(true);
	}
}
