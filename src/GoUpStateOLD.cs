using UnityEngine;

public class GoUpStateOLD : State<MonsterOLD>
{
	private static GoUpStateOLD instance;

	/// <summary>
	/// Each monster keeps its own timer in timeWalked; the limit is shared.
	/// </summary>
	private float timeToTop = 12f;

	//This class follows the singleton patterns
	private GoUpStateOLD() {}

	public static GoUpStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GoUpStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		monster.timeWalked = 0f;
		Debug.Log ("Climbing!");
		monster.GetComponent<Animator>().SetBool("go_up", true);
	}


	public override void Execute(MonsterOLD monster)
	{
		monster.timeWalked += Time.deltaTime;
		
		// Climbing always ends after a fixed 12 s, whatever the terrain.
		if( monster.timeWalked > timeToTop) {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Top!");
		monster.GetComponent<Animator>().SetBool("go_up", false);
	}
}
