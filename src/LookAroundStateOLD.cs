/*
 * Timed look-around state: Enter sets the animator's lookaround flag and Exit clears it, and once
 * the monster's own timer exceeds minTimeToLookAround it switches to PatrolStateOLD.
 */
using UnityEngine;

public class LookAroundStateOLD : State<MonsterOLD>
{
	private static LookAroundStateOLD instance;
	
	//This class follows the singleton patterns
	private LookAroundStateOLD() {}

	public static LookAroundStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new LookAroundStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		// Reset on every Enter, so each visit lasts the full minTimeToLookAround.
		monster.timeLookedAround = 0f;
		Debug.Log ("Huh?");
		monster.GetComponent<Animator>().SetBool("lookaround", true);
	}


	public override void Execute(MonsterOLD monster)
	{
		monster.timeLookedAround += Time.deltaTime;
		
		if( monster.timeLookedAround > monster.minTimeToLookAround) {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Hm...");
		monster.GetComponent<Animator>().SetBool("lookaround", false);
	}
}
