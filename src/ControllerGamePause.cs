using UnityEngine;

public static class ControllerGamePause
{
	#region Get, Set Property
	/// <summary>
	/// Stops game time while true.
	/// </summary>
	public static bool Pause {
		set{
			Time.timeScale = value ? 0 : 1;
		}
	}
	/// <summary>
	/// The frame's time, which runs on while paused.
	/// </summary>
	public static float deltaTime {
		get{
			return Time.unscaledDeltaTime;
		}
	}
	#endregion
}
