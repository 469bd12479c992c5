/*
 * Reacts to an object in the monster's listening area: it chases predictedTargetsNextPosition
 * while something is heard, and once InBeginnAttackRange holds for targetsPosition it chooses the
 * next state by the heard object's tag.
 */
using UnityEngine;

public class HearSomethingStateOLD : State<MonsterOLD>
{
	private static HearSomethingStateOLD instance;
	
	//This class follows the singleton patterns
	private HearSomethingStateOLD() {}
	
	public static HearSomethingStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new HearSomethingStateOLD();
			}
			return instance;
		}
	}
	
	public override void Enter(MonsterOLD monster)
	{
		Debug.Log ("Hearing Something!");
	}
	
	public override void Execute(MonsterOLD monster)
	{
		// A tag other than HumanPlayer or PickupStone in range causes no transition and no chase
		// on that update; once nothing is heard, the monster goes to
		// GoToPredictedPositionStateOLD.
		if(monster.InBeginnAttackRange(monster.targetsPosition) && monster.isSomethingInListeningArea()) {
			if(monster.listening.objectInPerceptionArea.tag == "HumanPlayer") {
				monster.GetFSM().ChangeState(AttackStateOLD.Instance);
			} else if(monster.listening.objectInPerceptionArea.tag == "PickupStone") {
				monster.GetFSM().ChangeState(GoBackToLastWaypointStateOLD.Instance);
			}
		} else if(monster.isSomethingInListeningArea()) {
			monster.Chase(monster.predictedTargetsNextPosition);
		} else {
			monster.stateMachine.ChangeState(GoToPredictedPositionStateOLD.Instance);
		}
	}
	
	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Hearing nothing anymore!");
	}
}
