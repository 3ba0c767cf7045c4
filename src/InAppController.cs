/*
 * Runs in-app purchases and applies their rewards. PurchaseProduct marks a purchase as in progress
 * and either hands the identifier to OpenIABTest.instance or, in testing mode, replays it through
 * DummyPurchase after a delay. OnPurchaseSuccessful adds coins or sets the theme unlock, refreshes
 * the active screen, records in PlayerPrefs that a purchase happened and saves the game;
 * OnPurchaseFailed only clears the in-progress flag.
 */
using UnityEngine;

public class InAppController : MonoBehaviour
{	
	// specific IAP indentifier
	public static string coinPack1IAPIdentifier = "com.obrefen.games.wild.farm.luck.slots.coinpack1";
	public static string coinPack2IAPIdentifier = "com.obrefen.games.wild.farm.luck.slots.coinpack2";
	public static string coinPack3IAPIdentifier = "com.obrefen.games.wild.farm.luck.slots.coinpack3";
	public static string coinPack4IAPIdentifier = "com.obrefen.games.wild.farm.luck.slots.coinpack4";
	public static string coinPack5IAPIdentifier = "com.obrefen.games.wild.farm.luck.slots.coinpack5";

	// Special Pack Identifier
	public static string specialPack1 = "com.obrefen.games.wild.farm.luck.slots.specialcoinpack1";

	// Unlock All Themes
	public static string unlockAllThemeIdentifier = "com.obrefen.games.wild.farm.luck.slots.unlockallthemes";
	
	/// <summary>
	/// Set in Awake, so callers reach whichever InAppController woke last.
	/// </summary>
	internal static InAppController instance;
	bool purchaseUnderProcess;
	
	/// <summary>
	/// Stays 0 until a purchase succeeds; Start loads the saved value and falls back to the current
	/// value.
	/// </summary>
	public static int hasDoneIap = 0;
	
	// for testing
	internal bool isTesting = true;
	/// <summary>
	/// Delay in seconds before a testing-mode purchase is reported as successful.
	/// </summary>
	float dummyTestingTime = 3.0f;
	/// <summary>
	/// Holds the identifier of the latest testing-mode purchase, which DummyPurchase reads when the
	/// delayed call fires.
	/// </summary>
	string currentDummyIdentifier = string.Empty;
	
	void Awake ()
	{
		instance = this;
		// Store builds make real purchases; every other build keeps isTesting true and fakes them.
		if (Game.isReadyForAppStore) {
			isTesting = false;
		} else {
			print ("Purchased Enable");
		}


	}
	
	void Start ()
	{
		hasDoneIap = PlayerPrefs.GetInt ("Has Done IAP", hasDoneIap);
	}
	
		/// <summary>
		/// Maps the identifier to a reward; an identifier that matches no branch, such as
		/// specialPack1, adds nothing but is still recorded as a purchase below.
		/// </summary>
		internal void OnPurchaseSuccessful (string productIdentifier, string receipt, int quantity)
		{
		
		// unlock all the themes
		if (productIdentifier == unlockAllThemeIdentifier) {
			Game.isAllThemeUnlocked = 1;
		} else if (productIdentifier == coinPack1IAPIdentifier) {
			Game.noOfCoinsLeft += 100000;
		} else if (productIdentifier == coinPack2IAPIdentifier) {
			Game.noOfCoinsLeft += 375000;
		} else if (productIdentifier == coinPack3IAPIdentifier) {
			Game.noOfCoinsLeft += 900000;
		} else if (productIdentifier == coinPack4IAPIdentifier) {
			Game.noOfCoinsLeft += 2000000;
		} else if (productIdentifier == coinPack5IAPIdentifier) {
			Game.noOfCoinsLeft += 9000000;
		}

			UpdateGUI ();
		
			hasDoneIap = 1;
			PlayerPrefs.SetInt ("Has Done IAP", hasDoneIap);
			Game.SaveGameSettings ();
		
		
			purchaseUnderProcess = false;
		
		
		if (isTesting) {
			print ("Dummy Purchase : " + currentDummyIdentifier + " Successful");
		}
		
		// Only the theme unlock reloads the current scene; coin packs rely on the UpdateGUI call
		// above.
		if (productIdentifier == unlockAllThemeIdentifier)
			Application.LoadLevel (Application.loadedLevel);
			
	}
	
	internal void UpdateGUI ()
	{
		// In the main menu the coin total is shown by MainScreen; in every other scene the call
		// goes to GUIManager.instance.
		if (Application.loadedLevelName == "Main Menu") {
			Debug.Log ("hackyhack: call lobby");
			MainScreen.instance.UpdateGUI ();
		} else {
			GUIManager.instance.UpdateGUI ();
		}
	}
	
	internal void OnPurchaseFailed (string error)
	{
		Debug.Log ("purchase failed with error: " + error);
		purchaseUnderProcess = false;
	}
	
	void DummyPurchase ()
	{
		OnPurchaseSuccessful (currentDummyIdentifier, string.Empty, 1);
	}
	
	public void PurchaseProduct (string productIdentifier)
	{
		
		
		
		Debug.Log ("hackyhack: PurchaseProduct function");
		Debug.Log ("hackyhack: productid :" + productIdentifier );
		
		purchaseUnderProcess = true;
		
		if (isTesting) {
			currentDummyIdentifier = productIdentifier;
			// Invoke calls DummyPurchase by name after the delay, which passes the stored
			// identifier to OnPurchaseSuccessful.
			Invoke ("DummyPurchase", dummyTestingTime);
			return;
		}
	
		
		OpenIABTest.instance.PurchaseProduct(productIdentifier);
	}
	
	void RemoveActivityView ()
	{
	}
}
