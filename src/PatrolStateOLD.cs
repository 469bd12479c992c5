using UnityEngine;

public class PatrolStateOLD : State<MonsterOLD>
{
	private static PatrolStateOLD instance;

	//This class follows the singleton patterns
	private PatrolStateOLD() {}

	public static PatrolStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PatrolStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
	}

	public override void Execute(MonsterOLD monster)
	{
		// Once the target is reached the next waypoint becomes the target, so the one reached is
		// its previous waypoint; eat and sleep waypoints stop the patrol.
		if (monster.Near(monster.targetWaypoint.transform.position))
		{
			Waypoint reached = monster.targetWaypoint;
			monster.targetWaypoint = reached.nextWaypoint;
			if (reached is WaypointEat)
			{
				monster.stateMachine.ChangeState(EatStateOLD.Instance);
			}
			else if (reached is WaypointSleep)
			{
				monster.stateMachine.ChangeState(SleepStateOLD.Instance);
			}
		}
		else
		{
			monster.Chase(monster.targetWaypoint.transform.position);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
	}
}
