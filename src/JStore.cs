using UnityEngine;

/// <summary>
/// Added by Store to its own object. Each buy message asks billing for the product, and only a paid
/// answer grants it.
/// </summary>
public class JStore : MonoBehaviour {
	
	void NoAdsClick()
	{
		if(Billing.Purchase("noads"))
		{
			PlayerPrefs.SetInt(gameEnum.NoAds,1);
			SendMessage("OffBtn1");
		}
	}
	void AddFiveSecond() { BuySeconds("add5seconds",5); }
	void AddTenSecound() { BuySeconds("add10seconds",10); }
	void AddThirtySecond() { BuySeconds("add30seconds",30); }
	void Add1Minute() { BuySeconds("add1minute",60); }
	void Add2Minutes() { BuySeconds("add2minutes",120); }
	
	/// <summary>
	/// Bought seconds add to every level's starting time, which SelectLevelNew reads.
	/// </summary>
	void BuySeconds(string product,int seconds)
	{
		if(Billing.Purchase(product))
		{
			PlayerPrefs.SetInt("ExtraSeconds",PlayerPrefs.GetInt("ExtraSeconds")+seconds);
		}
	}
}
