using UnityEngine;

/// <summary>
/// An item the player can pick up and throw. Once it has hit something, a monster can hear it.
/// </summary>
public class PickupItem : MonoBehaviour
{
	public bool hitGround;

	void OnCollisionEnter(Collision collision)
	{
		hitGround = true;
	}
}
