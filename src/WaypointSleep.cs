/// <summary>
/// A waypoint where a patrolling monster stops to sleep.
/// </summary>
public class WaypointSleep : Waypoint
{
}
