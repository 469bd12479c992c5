/*
 * Attack state that stops the monster's navigation agent, sets the animator's attack flag and
 * turns the monster toward targetsPosition on every update.
 */
using UnityEngine;

public class AttackStateOLD : State<MonsterOLD>
{
	private static AttackStateOLD instance;

	//This class follows the singleton patterns
	private AttackStateOLD() {}

	public static AttackStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AttackStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		monster.timeAttacked = 0f;
		Debug.Log ("In your face!");
		monster.GetComponent<NavMeshAgent> ().Stop ();
		monster.GetComponent<Animator>().SetBool("attack", true);

	}

	public override void Execute(MonsterOLD monster)
	{
		monster.timeAttacked += Time.deltaTime;

		monster.RotateMonsterTo(monster.targetsPosition);

		// Both conditions must hold: the target has left attack range and more than minAttackTime
		// has passed since Enter reset the timer, so a target stepping out briefly does not end
		// the attack early.
		if( !monster.InAttackRange(monster.targetsPosition) && monster.timeAttacked > monster.minAttackTime) {
			monster.stateMachine.ChangeState(GoToPredictedPositionStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Come back!");
		monster.GetComponent<Animator>().SetBool("attack", false);
	}
}
