/*
 * Timed eating state: Enter sets the animator's eat flag, frame time builds up in timeEaten, and
 * once it exceeds the monster's own timeToEat the monster switches to PatrolStateOLD, whose
 * transition calls Exit to clear the flag.
 */
using UnityEngine;

public class EatStateOLD : State<MonsterOLD>
{
	private static EatStateOLD instance;

	//This class follows the singleton patterns
	private EatStateOLD() {}

	public static EatStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new EatStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		monster.timeEaten = 0f;
		Debug.Log ("Nom nom!");

		monster.GetComponent<Animator>().SetBool("eat", true);
	}


	public override void Execute(MonsterOLD monster)
	{
		monster.timeEaten += Time.deltaTime;
		
		if( monster.timeEaten > monster.timeToEat) {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Burp!");
		monster.GetComponent<Animator>().SetBool("eat", false);
	}
}
