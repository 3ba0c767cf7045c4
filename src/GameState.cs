/// <summary>
/// An enumeration with just one value, none.
/// </summary>
public enum GameState
{
	none
}
