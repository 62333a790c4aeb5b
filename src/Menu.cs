using UnityEngine;

/// <summary>
/// The level chosen on a select screen, kept in statics across scene loads.
/// </summary>
public class Menu : MonoBehaviour {
	
	public static int CurrentLevel;
	/// <summary>
	/// Scene name of the chosen level.
	/// </summary>
	public static string LevelNo;
}
