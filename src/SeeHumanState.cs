using UnityEngine;

public class SeeHumanState : State<Monster>
{
	private static SeeHumanState instance;

	//This class follows the singleton patterns
	private SeeHumanState() {}

	public static SeeHumanState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SeeHumanState();
			}
			return instance;
		}
	}

	public override void Enter(Monster monster)
	{
		Debug.Log ("I see you!");
	}

	public override void Execute(Monster monster)
	{
		// GlobalState sets seeingHuman and the predicted position every frame before this runs.
		if (monster.seeingHuman)
		{
			monster.Chase(monster.predictedTargetsNextPosition);
		}
		else
		{
			monster.stateMachine.ChangeState(PatrolState.Instance);
		}
	}

	public override void Exit(Monster monster)
	{
		Debug.Log ("Where did you go?");
	}
}
