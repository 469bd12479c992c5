public class Listening : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject objectInPerceptionArea;

	/// <summary>
	/// Handles the monsters listening, causing it to search and then attack
	/// If the player is not crawling we search for the player and keep it one time
	/// So we can do damage on say, every 10th second depending on cooldown
	/// We are only checking for objects that are pickable and which has hit a wall
	/// This is so that we don't change the search area after we have locked on to a player
	/// </summary>

	private void OnTriggerStay(UnityEngine.Collider other)
	{
		// A crawling player is not picked up, but one already held keeps receiving damage.
		if (other.tag == "HumanPlayer")
		{
			if (other.GetComponent<Player>().movement != Player.State.Crawling)
			{
				objectInPerceptionArea = other.gameObject;
			}

			if (objectInPerceptionArea != null && objectInPerceptionArea.tag == "HumanPlayer")
			{
				objectInPerceptionArea.GetComponent<Player>().receiveDamage = true;
			}
		}
		else if (other.tag == "PickupStone" && other.gameObject.GetComponent<PickupItem>().hitGround)
		{
			objectInPerceptionArea = other.gameObject;
		}
	}

	/// <summary>
	/// Clears the target only when the leaving collider has the same tag as it, so another stone
	/// leaving also clears a held stone.
	/// </summary>
	private void OnTriggerExit(UnityEngine.Collider other)
	{
		if (objectInPerceptionArea != null && other.tag == objectInPerceptionArea.tag)
		{
			if (objectInPerceptionArea.tag == "HumanPlayer")
			{
				objectInPerceptionArea.GetComponent<Player>().receiveDamage = false;
			}

			objectInPerceptionArea = null;
		}
	}
}
