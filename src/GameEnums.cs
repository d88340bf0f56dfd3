/// <summary>
/// Names of the PlayerPrefs keys shared between screens.
/// </summary>
public static class GameEnums
{
	/// <summary>
	/// The highest unlocked level, as LevelSelection and LevelComplete store it.
	/// </summary>
	public const string TotalUnlockedLevs = "LevelUnlock";
}
