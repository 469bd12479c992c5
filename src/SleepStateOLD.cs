/*
 * Puts a MonsterOLD to sleep. Enter zeroes timeSlept and sets the animator's sleep flag. Execute
 * adds each frame's time until timeToSleep has passed and then returns the monster to patrol, and
 * Exit clears the flag.
 */
using UnityEngine;

public class SleepStateOLD : State<MonsterOLD>
{
	private static SleepStateOLD instance;

	//This class follows the singleton patterns
	private SleepStateOLD() {}

	public static SleepStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new SleepStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		monster.timeSlept = 0f;
		Debug.Log ("Zzz...");
		monster.GetComponent<Animator>().SetBool("sleep", true);
	}

	public override void Execute(MonsterOLD monster)
	{
		monster.timeSlept += Time.deltaTime;

		if( monster.timeSlept > monster.timeToSleep) {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Yawn!");
		monster.GetComponent<Animator>().SetBool("sleep", false);
	}
}
