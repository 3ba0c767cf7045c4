/*
 * Keeps coin count, theme choice and unlock flags in static fields shared by the game, and
 * persists them through PlayerPrefs. Reset wipes storage and writes defaults; Save writes coins
 * and unlock flags; Load reads them back.
 */
using UnityEngine;

public class Game : MonoBehaviour {
	public static bool isReadyForAppStore = true;
	public static int noOfCoinsLeft = 1000000;
	public static Themes currentTheme = Themes.Theme_1;
	public static GameState currentGameState = GameState.none;
	public static int isAllThemeUnlocked = 0;
	/// <summary>
	/// Element n-1 is the coin threshold for theme n; element 0 is not read below.
	/// </summary>
	public static int[] coinToUnlock = new int[]{400000,5000000,10000000,50000000,100000000,5000000,10000000,50000000};

	/// <summary>
	/// DeleteAll clears every PlayerPrefs key, including earned unlock flags, before defaults are
	/// saved.
	/// </summary>
	internal static void Reset(){
		PlayerPrefs.DeleteAll();
		noOfCoinsLeft = 1000000;
		isAllThemeUnlocked = 0;
		SaveGameSettings ();
	}

	/// <summary>
	/// Flags are only ever set to 1, never cleared here. With 5,000,000 coins, elements 1 and 5
	/// match, so themes 2 and 6 unlock but not 3.
	/// </summary>
	internal static void SaveGameSettings(){
		PlayerPrefs.SetInt ( "Coins Left", noOfCoinsLeft );
		PlayerPrefs.SetInt ( "Is All Theme Unlocked", isAllThemeUnlocked );
		PlayerPrefs.SetInt ( "Is Theme Unlocked 1", 1 );
		if( noOfCoinsLeft >= coinToUnlock[1] ){
			PlayerPrefs.SetInt ("Is Theme Unlocked 2", 1);
		}
		if( noOfCoinsLeft >= coinToUnlock[2] ){
			PlayerPrefs.SetInt ("Is Theme Unlocked 3", 1);
		}
		if( noOfCoinsLeft >= coinToUnlock[3] ){
			PlayerPrefs.SetInt ("Is Theme Unlocked 4", 1);
		}
		if( noOfCoinsLeft >= coinToUnlock[4] ){
			PlayerPrefs.SetInt ("Is Theme Unlocked 5", 1);
		}
		if( noOfCoinsLeft >= coinToUnlock[5] ){
			PlayerPrefs.SetInt ("Is Theme Unlocked 6", 1);
		}
		if( noOfCoinsLeft >= coinToUnlock[6] ){
			PlayerPrefs.SetInt ("Is Theme Unlocked 7", 1);
		}
		if( noOfCoinsLeft >= coinToUnlock[7] ){
			PlayerPrefs.SetInt ("Is Theme Unlocked 8", 1);
		}
		print (isAllThemeUnlocked);
	}
	internal static void LoadGameSettings(){
		// Current field values are the fallbacks, so a fresh install keeps the defaults.
		noOfCoinsLeft = PlayerPrefs.GetInt ("Coins Left", noOfCoinsLeft);
		isAllThemeUnlocked = PlayerPrefs.GetInt ("Is All Theme Unlocked", isAllThemeUnlocked);
		PlayerPrefs.SetInt ( "Is Theme Unlocked 1", 1 );
		print (isAllThemeUnlocked);
	}
}
