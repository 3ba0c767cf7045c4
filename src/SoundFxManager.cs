/*
 * Keeps the last woken instance in a static field, with its button tap sound.
 */
using UnityEngine;

public class SoundFxManager : MonoBehaviour
{
	public static SoundFxManager instance;
	public AudioSource buttonTapSound;

	void Awake ()
	{
		instance = this;
	}
}
