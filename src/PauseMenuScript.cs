using UnityEngine;

/// <summary>
/// Pause state of the level; GameplayScript holds its timer while it is set.
/// </summary>
public class PauseMenuScript : MonoBehaviour
{
	public static bool isGamePaused;
}
