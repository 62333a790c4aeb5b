/*
 * Holds process-wide static values, a 30-slot int array and fixed strings, readable without an
 * instance; the empty Start adds no behaviour.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {
	
	/// <summary>
	/// Every slot starts at zero, and all callers share this one array.
	/// </summary>
	public static int[] RemainingTimes =new int[30];
	public static string  totmoney="totmoney";
		
	public static string LevelsUnlocked="LevelsUnlocked1";
	public static string GunNumber1="bike1data11";
	public static string GunNumber2="bike2data21";
	public static string GunNumber3="bike3data31";
	public static string GunNumber4="bike4data41";
	public static string GunNumber5="bike4data51";
	public static string NoAds="NoAds";
	public static string gplusclicked="gplus";
	void Start () {
	
	}
			

}
