using UnityEngine;

public class AddForce : MonoBehaviour {
	
	/// <summary>
	/// Set once the countdown ends or Start is tapped: the train runs.
	/// </summary>
	public static bool TrainStart;
}
