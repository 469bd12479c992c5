/*
 * Timed disguise state: Enter sets the animator's disguise flag and gives the child Spidey's
 * renderer enemyMaterials[1], and after minDisguiseTime the monster returns to PatrolStateOLD,
 * with Exit restoring enemyMaterials[0].
 */
using UnityEngine;

public class DisguiseStateOLD : State<MonsterOLD>
{
	private static DisguiseStateOLD instance;

	//This class follows the singleton patterns
	private DisguiseStateOLD() {}

	public static DisguiseStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new DisguiseStateOLD();
			}
			return instance;
		}
	}

	public override void Enter(MonsterOLD monster)
	{
		monster.timeDisguised = 0f;
		Debug.Log ("Disguising!");
		monster.GetComponent<Animator>().SetBool("disguise", true);
		// Needs a Spidey component among the monster's children whose enemyMaterials holds at
		// least two entries, or this line throws.
		monster.GetComponentInChildren<Spidey> ().gameObject.renderer.material = monster.GetComponentInChildren<Spidey> ().enemyMaterials[1];
	}

	public override void Execute(MonsterOLD monster)
	{
		monster.timeDisguised += Time.deltaTime;
		
		if( monster.timeDisguised > monster.minDisguiseTime) {
			monster.stateMachine.ChangeState(PatrolStateOLD.Instance);
		}
	}

	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Disguised!");
		monster.GetComponent<Animator>().SetBool("disguise", false);
		monster.GetComponentInChildren<Spidey> ().gameObject.renderer.material = monster.GetComponentInChildren<Spidey> ().enemyMaterials[0];
	}
}
