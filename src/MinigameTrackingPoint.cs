using UnityEngine;

/// <summary>
/// A point of a story area's minigame; Tracked marks it as followed until the area resets.
/// </summary>
public class MinigameTrackingPoint : MonoBehaviour
{
	public bool Tracked;

	public void Reset ()
	{
		Tracked = false;
	}
}
