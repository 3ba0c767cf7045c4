/*
 * Keeps the last woken popup in a static field, so other scripts can find it.
 */
using UnityEngine;

public class StoreScreen : MonoBehaviour
{
	public static StoreScreen instance;

	void Awake ()
	{
		instance = this;
	}
}
