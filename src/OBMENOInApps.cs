/*
 * Grants in-game unlocks when a Google in-app purchase succeeds. Start subscribes to the billing
 * manager's success event, then each purchase's product id is matched by position against allSkus,
 * and the matching unlocks are written to PlayerPrefs.
 */
using UnityEngine;

public class OBMENOInApps : MonoBehaviour
{
	/// <summary>
	/// Each entry's position selects a branch in purchaseSucessEvent, so reordering the array
	/// changes what a product grants.
	/// </summary>
	public string[] allSkus;
	public string key;

	static OBMENOInApps _instance;
	public static OBMENOInApps Instance{
		get
		{
			// The scene is searched on first access and the result cached; if none exists it stays
			// null and is searched again next time.
			if(_instance == null)
			{
				_instance = FindObjectOfType<OBMENOInApps>();
			}
			return _instance;
		}
	}

	void Start ()
	{
		GoogleIABManager.purchaseSucceededEvent += purchaseSucessEvent;
	}

	public void purchaseSucessEvent (GooglePurchase purchase)
	{
		Debug.Log ("Purchased successfully");
		if (purchase.productId == allSkus [0]) { // remove ads
			PlayerPrefs.SetString (gameConfigs.NoAdsDone, "true");
		} else if (purchase.productId == allSkus [1]) { //unlock all trucks
			PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck5UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck6UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck7UnLocked, "true");
		} else if (purchase.productId == allSkus [2]) { //unlock all levels
			// Levels are stored as a count of 10 rather than a flag.
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);
		} else if (purchase.productId == allSkus [3]) { //buy all upgrades
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 10);
			PlayerPrefs.SetString (gameEnum.Truck2UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck3UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck4UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck5UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck6UnLocked, "true");
			PlayerPrefs.SetString (gameEnum.Truck7UnLocked, "true");
		} else if (purchase.productId == allSkus [4]) {
		} else if (purchase.productId == allSkus [5]) {
		}
	}
}
