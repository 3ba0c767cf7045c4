/*
 * Drives the main menu. It loads saved settings, shows the coin total, and routes button presses
 * to sounds, the store popup, purchases, rewarded videos, external store pages and scene loads.
 * Start counts launches in PlayerPrefs under "rateme" and opens the rate-me panel every
 * rateMeCount launches. The static isRateCheck limits that count to once per run, even when the
 * menu scene reloads. Builds not ready for the store keep a reset button and the X key, which wipe
 * progress through Game.Reset and reload the scene.
 */
using UnityEngine;

public class MainScreen : MonoBehaviour
{
	public static MainScreen instance;
	public static string moreGamesLinkANDROID = "market://search?q=pub:Obrefen+Games+Indonesia";
	public static string moreGamesLinkIOS = "https://itunes.apple.com/us/developer/sample-studio/id671876099";
	public static string rateMeLinkANDROID = "market://details?id=com.obrefen.games.wild.farm.luck.slots";
	public static string rateMeLinkIOS = "https://itunes.apple.com/us/app/vegas-party-slots-casino/id1084921222?mt=8";
	
	public GameObject storeScreenPopupPrefab;

	public TextMesh totalCoinText;
	public GameObject resetButton;

	public int rateMeCount;
	public GameObject rateMePanel;

	static bool isRateCheck;

	void Awake ()
	{
		instance = this;
		Game.LoadGameSettings ();
		UpdateGUI ();
		// Forces a 3:2 view whatever the screen shape.
		Camera.main.aspect = 1.5f;
	
	}

	void Start ()
	{
		// if game is ready for store then destroy reset button
		if (Game.isReadyForAppStore) {
			Destroy (resetButton);
		}
	
		Debug.Log ("hackyhack: MainScreen.cs - awake function is called.");	
		AdSettings.ShowBanner();

		// check rate me
		if (!isRateCheck) {
			isRateCheck = true;

			// show rate me
			int rateMe = PlayerPrefs.GetInt ("rateme", 0);
			rateMe++;

			// With rateMeCount 5, the saved values go from 1 to 4; on the fifth check the value
			// resets to 0 and the panel opens.
			if (rateMe >= rateMeCount) {
				rateMe = 0;
				ShowRateMePanel ();
			}

			PlayerPrefs.SetInt ("rateme", rateMe);
		}
	}

	/// <summary>
	/// Stores the chosen theme in Game.currentTheme, then loads the Game Play scene one second
	/// later through _PlayButtonClicked.
	/// </summary>
	internal void OnPlayButtonClicked(Themes _currentTheme, GameObject themeButton){
		SoundFxManager.instance.buttonTapSound.Play ();
		
		// initialize current theme
		Game.currentTheme = _currentTheme;
		
		// load game play
		Invoke ("_PlayButtonClicked", 1f);
	}
	
	void _PlayButtonClicked(){
		Application.LoadLevel ("Game Play");
	}
	
	void Update(){
		
		// the reset key, like the reset button, is for builds not ready for the store
		if(!Game.isReadyForAppStore && Input.GetKey(KeyCode.X)){
			ResetButtonClicked();
		}
	}
	
	void ResetButtonClicked(){
		SoundFxManager.instance.buttonTapSound.Play ();
		Game.Reset ();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	internal void UpdateGUI(){
		totalCoinText.text = Game.noOfCoinsLeft.ToString ();
	}
	
	void ShowAdsButtonClicked(){
		SoundFxManager.instance.buttonTapSound.Play ();
		
		// call the function here so that the ad can be display
		MyChartboost.ShowRewardedVideo ();
	}
	
	void OnBuyButtonClicked(){
		
		// Returns early while a store popup already exists, so repeated taps never stack popups.
		if (StoreScreen.instance) {
			return;
		}
		
		SoundFxManager.instance.buttonTapSound.Play ();
		Instantiate ( storeScreenPopupPrefab, Vector3.zero, Quaternion.identity );
	}
	
	void onWatchVideoRewardedClicked(){
		SoundFxManager.instance.buttonTapSound.Play ();	
		Debug.Log("show reward video");
		MyChartboost.ShowRewardedVideo();
	}
	
	void UnlockAllThemeButtonClicked(){
		SoundFxManager.instance.buttonTapSound.Play ();	
		InAppController.instance.PurchaseProduct (InAppController.unlockAllThemeIdentifier);
	}
	
	void OnMoreGamesButtonClick ()
	{
		SoundFxManager.instance.buttonTapSound.Play ();	
		Application.OpenURL(moreGamesLinkANDROID);
	}


	void ShowRateMePanel(){
		SoundFxManager.instance.buttonTapSound.Play ();	
		rateMePanel.SetActive (true);
	}


	public void OnRateMeButtonClick ()
	{
		SoundFxManager.instance.buttonTapSound.Play ();	
		// Pushes the counter back by rateMeCount. From 0 with rateMeCount 5 it becomes -5, so
		// Start reaches 5 again and shows the panel only after ten more launches.
		PlayerPrefs.SetInt ("rateme", PlayerPrefs.GetInt ("rateme", 0) - rateMeCount);
		Application.OpenURL(rateMeLinkANDROID);

	}
}	
