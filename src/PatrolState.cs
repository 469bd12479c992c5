using UnityEngine;

public class PatrolState : State<Monster>
{
	private static PatrolState instance;

	//This class follows the singleton patterns
	private PatrolState() {}

	public static PatrolState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new PatrolState();
			}
			return instance;
		}
	}

	public override void Enter(Monster monster)
	{
	}

	public override void Execute(Monster monster)
	{
		// Once the target is reached the next waypoint becomes the target; an eat waypoint stops
		// the patrol for a meal.
		if (monster.Near(monster.targetWaypoint.transform.position))
		{
			Waypoint reached = monster.targetWaypoint;
			monster.targetWaypoint = reached.nextWaypoint;
			if (reached is WaypointEat)
			{
				monster.stateMachine.ChangeState(EatState.Instance);
			}
		}
		else
		{
			monster.GoToNextWaypoint(monster.targetWaypoint.transform.position);
		}
	}

	public override void Exit(Monster monster)
	{
	}
}
