using UnityEngine;

public class camMove : MonoBehaviour {
	
	public static camMove me;
	/// <summary>
	/// Set by StartGame when the train starts.
	/// </summary>
	public bool isstart;
	
	void Start () {
		me=this;
	}
}
