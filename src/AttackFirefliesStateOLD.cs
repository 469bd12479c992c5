/*
 * Timed attack state: Enter stops the monster's navigation agent and sets the animator's attack
 * flag, each update adds frame time to the monster's own timeAttackedFireflies, and once that
 * passes minTimeAttackFireflies the monster changes to PatrolStateOLD, whose transition runs Exit
 * to clear the flag.
 */
using UnityEngine;

public class AttackFirefliesStateOLD : State<MonsterOLD>
{
	private static AttackFirefliesStateOLD instance;

	//This class follows the singleton patterns
	private AttackFirefliesStateOLD() {}

	public static AttackFirefliesStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new AttackFirefliesStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		monster.timeAttackedFireflies = 0f;
		monster.GetComponent<NavMeshAgent> ().Stop ();
		Debug.Log ("Fireflies!");
		monster.GetComponent<Animator>().SetBool("attack", true);
		
	}

	public override void Execute(MonsterOLD monster)
	{
		monster.timeAttackedFireflies += Time.deltaTime;
		
		if( monster.timeAttackedFireflies > monster.minTimeAttackFireflies) {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Enough Fireflies");
		monster.GetComponent<Animator>().SetBool("attack", false);
	}
}
