/// <summary>
/// Eight themes numbered from zero, so Theme_1 is 0 and Theme_8 is 7.
/// </summary>
public enum Themes
{
	Theme_1,
	Theme_2,
	Theme_3,
	Theme_4,
	Theme_5,
	Theme_6,
	Theme_7,
	Theme_8
}
