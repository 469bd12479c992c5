using UnityEngine;

public class SeeHumanStateOLD : State<MonsterOLD>
{
	private static SeeHumanStateOLD instance;

	//This class follows the singleton patterns
	private SeeHumanStateOLD() {}

	public static SeeHumanStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SeeHumanStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		Debug.Log ("I see you!");
	}

	public override void Execute(MonsterOLD monster)
	{
		// GlobalStateOLD sets seeingHuman and both target positions every frame before this runs.
		if (monster.InBeginnAttackRange(monster.targetsPosition))
		{
			monster.stateMachine.ChangeState(AttackStateOLD.Instance);
		}
		else if (monster.seeingHuman)
		{
			monster.Chase(monster.predictedTargetsNextPosition);
		}
		else
		{
			monster.stateMachine.ChangeState(GoToPredictedPositionStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
	}
}
