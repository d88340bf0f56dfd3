using UnityEngine;

/// <summary>
/// The player's controller.
/// </summary>
public class Controller : MonoBehaviour
{
	/// <summary>
	/// While true, PauseGame's pause button does nothing.
	/// </summary>
	public static bool pausebool;
}
