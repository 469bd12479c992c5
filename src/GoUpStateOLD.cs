using UnityEngine;

public class GoUpStateOLD : State<MonsterOLD>
{
	private static GoUpStateOLD instance;

	/// <summary>
	/// Both values live on the shared instance, so monsters climbing at the same time use one
	/// timer.
	/// </summary>
	private float timeWalked = 0f;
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
		timeWalked = 0f;
		Debug.Log ("Climbing!");
		monster.GetComponent<Animator>().SetBool("go_up", true);
	}


	public override void Execute(MonsterOLD monster)
	{
		timeWalked += Time.deltaTime;
		
		// Climbing always ends after a fixed 12 s, whatever the terrain.
		if( timeWalked > timeToTop) {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Top!");
		monster.GetComponent<Animator>().SetBool("go_up", false);
	}
}
