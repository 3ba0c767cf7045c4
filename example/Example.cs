// The start: plays the engine's part. It loads the menu, then takes a line of standard input a frame and
// shows the screen after each.
using System;
using UnityEngine;

public static class Example
{
	/// <summary>
	/// Each line of input is one Step until input ends, so an empty input shows only the starting
	/// screen.
	/// </summary>
	static void Main ()
	{
		Start ();
		for (string line; (line = Console.ReadLine ()) != null;) {
			Step (line);
		}
	}

	internal static void Start ()
	{
		// Index 0 builds the menu and index 1 the game play, in the same order as the level names
		// "Main Menu" and "Game Play".
		Application.scenes = new Action[] { MainMenu, GamePlay };
		Application.LoadLevel (0);
		Show ();
	}

	// A message with its argument, "play N", "X" or "wait S".
	internal static void Step (string line)
	{
		var words = line.Split (' ');
		var frames = 1;
		if (words[0] == "play") {
			// N counts from one: "play 3" passes (Themes) 2, which is Theme_3.
			MainScreen.instance.OnPlayButtonClicked ((Themes) int.Parse (words[1]) - 1, null);
		} else if (words[0] == "X") {
			Input.held = KeyCode.X;
		} else if (words[0] == "wait") {
			// Runs S divided by deltaTime frames: with deltaTime 1/16, "wait 1" runs 16 frames and
			// moves Time.time on by one second.
			frames = (int) (float.Parse (words[1]) / Time.deltaTime);
		} else {
			// Any other word goes by SendMessage to the scene's first object, the one its builder
			// made first, with the second word as the argument or null.
			Application.scene[0].SendMessage (words[0], words.Length > 1 ? words[1] : null);
		}
		while (frames-- > 0) {
			Application.Frame ();
		}
		// The key is held only through this step's frames.
		Input.held = KeyCode.None;
		Show ();
	}

	static void MainMenu ()
	{
		var menu = new GameObject ();
		menu.AddComponent<InAppController> ();
		menu.AddComponent<SoundFxManager> ().buttonTapSound = new AudioSource ();
		var screen = menu.AddComponent<MainScreen> ();
		screen.totalCoinText = new TextMesh ();
		screen.resetButton = new GameObject ();
		screen.rateMeCount = 3;
		screen.rateMePanel = new GameObject ();
		screen.rateMePanel.SetActive (false);
		// Made with false, so the prefab stays out of the scene and its StoreScreen wakes only in
		// an instantiated copy.
		screen.storeScreenPopupPrefab = new GameObject (false);
		screen.storeScreenPopupPrefab.AddComponent<StoreScreen> ();
	}

	static void GamePlay ()
	{
		var game = new GameObject ();
		game.AddComponent<InAppController> ();
		game.AddComponent<SoundFxManager> ().buttonTapSound = new AudioSource ();
		game.AddComponent<GUIManager> ().totalCoinText = new TextMesh ();
	}

	static void Show ()
	{
		// Coins come from MainScreen on level 0 and from GUIManager otherwise.
		var menu = Application.loadedLevel == 0;
		Console.WriteLine ("[" + Application.loadedLevelName + "] coins: "
			+ (menu ? MainScreen.instance.totalCoinText : GUIManager.instance.totalCoinText).text
			+ (menu && MainScreen.instance.rateMePanel.activeSelf ? " | rate me panel" : "")
			+ (StoreScreen.instance ? " | store popup" : ""));
	}
}
