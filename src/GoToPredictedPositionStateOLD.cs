/*
 * Chases predictedTargetsNextPosition after the target is lost, with a 10-second budget that each
 * Enter resets.
 */
using UnityEngine;

public class GoToPredictedPositionStateOLD : State<MonsterOLD>
{
	private static GoToPredictedPositionStateOLD instance;

	//This class follows the singleton patterns
	private GoToPredictedPositionStateOLD() {}
	
	public static GoToPredictedPositionStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GoToPredictedPositionStateOLD();
			}
			return instance;
		}
	}
	
	public override void Enter(MonsterOLD monster)
	{
		monster.positionUnreachableCooldown = 10f;
		Debug.Log ("Going to his last position!");
	}
	
	public override void Execute(MonsterOLD monster)
	{
		monster.positionUnreachableCooldown-=Time.deltaTime;
		
		// Reaching the point or running out the countdown both lead to
		// GoBackToLastWaypointStateOLD; after 10 seconds of chasing a point Near never reports,
		// the cooldown reaches 0 and the monster turns back.
		if(monster.Near(monster.predictedTargetsNextPosition) || monster.positionUnreachableCooldown <= 0) {
			monster.GetFSM().ChangeState(GoBackToLastWaypointStateOLD.Instance);
		} else {
			monster.Chase(monster.predictedTargetsNextPosition);
		}
	}
	
	public override void Exit(MonsterOLD monster)
	{
		Debug.Log ("Lost my target!");
	}
}
