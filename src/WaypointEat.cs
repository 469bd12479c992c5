/// <summary>
/// A waypoint where a patrolling monster stops to eat.
/// </summary>
public class WaypointEat : Waypoint
{
}
