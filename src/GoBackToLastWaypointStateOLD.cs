/*
 * Sends the monster back to the waypoint before its targetWaypoint: each update it chases that
 * waypoint's position until Near reports arrival, then hands control to PatrolStateOLD.
 */
using UnityEngine;

public class GoBackToLastWaypointStateOLD : State<MonsterOLD>
{
	private static GoBackToLastWaypointStateOLD instance;

	//This class follows the singleton patterns
	private GoBackToLastWaypointStateOLD() {}

	public static GoBackToLastWaypointStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GoBackToLastWaypointStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
        Debug.Log(monster + " going back to Patrolpoint!");
	}
	
	public override void Execute(MonsterOLD monster)
	{
		// The previous waypoint is looked up again on every update, so targetWaypoint must be set
		// and have a previous waypoint while this state runs.
		if(!monster.Near (monster.targetWaypoint.GetPreviousWaypoint().transform.position)) {
			monster.Chase(monster.targetWaypoint.GetPreviousWaypoint().transform.position);
		} else {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
        Debug.Log(monster + " continue with patrolling!");
	}
}
