/*
 * Shows Game's coin count on a text mesh, set when it wakes and on each UpdateGUI call.
 */
using UnityEngine;

public class GUIManager : MonoBehaviour
{
	public static GUIManager instance;
	public TextMesh totalCoinText;

	void Awake ()
	{
		instance = this;
		UpdateGUI ();
	}

	internal void UpdateGUI ()
	{
		totalCoinText.text = Game.noOfCoinsLeft.ToString ();
	}
}
