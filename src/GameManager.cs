using UnityEngine;

/// <summary>
/// Level state shared by the scene's scripts.
/// </summary>
public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Set once the level is won; PauseGame then no longer pauses.
	/// </summary>
	public static bool LevelCompleted;

	/// <summary>
	/// Targets destroyed in this level; each power pole counts one.
	/// </summary>
	public static int TargetsFinished;
}
