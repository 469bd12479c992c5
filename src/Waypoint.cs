/// <summary>
/// One point of a patrol ring; OrderWaypoints links each to its neighbours.
/// </summary>
public class Waypoint : UnityEngine.MonoBehaviour
{
	public Waypoint nextWaypoint;
	public Waypoint previousWaypoint;

	public Waypoint GetPreviousWaypoint()
	{
		return previousWaypoint;
	}
}
