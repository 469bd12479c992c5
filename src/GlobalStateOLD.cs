/*
 * Execute first lifts a monster that has fallen below y = -7, then lets anything heard take
 * priority over sight, and finally counts down damageCooldown. Hearing aims both target positions
 * at the heard object and enters HearSomethingStateOLD; otherwise the nearest hit in the 2D hits
 * grid sets seeingHuman, may enter SeeHumanStateOLD and fills the target positions. Neither switch
 * happens while AttackStateOLD is active.
 */
using UnityEngine;

public class GlobalStateOLD : State<MonsterOLD> {

	private static GlobalStateOLD instance;

	private float nearestTargetDistance = 0f;
	private int nearestTargetIndexI = 0;
	private int nearestTargetIndexJ = 0;
	private Transform targetHuman;

	//This class follows the singleton patterns
	private GlobalStateOLD() {}
	
	public static GlobalStateOLD Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GlobalStateOLD();
			}
			return instance;
		}
	}
	
	public override void Enter(MonsterOLD monster)
	{
	}

	
	public override void Execute(MonsterOLD monster)
	{	
		FixYPosition (monster);

		if(monster.isSomethingInListeningArea()) {
			GoToListeningPoint(monster);
		} else {
			monster.LookAround();
			FindNearestTarget (monster);
			FollowHumanIfSpotted (monster);
		}
		
		// Damage Timer runs down here
		if (monster.damageCooldown >= 0) {
			monster.damageCooldown-=Time.deltaTime;
		}
	}
	
	public override void Exit(MonsterOLD monster)
	{
		
	}

	private void GoToListeningPoint(MonsterOLD monster) {
		monster.targetsPosition = monster.listening.objectInPerceptionArea.transform.position;
		monster.predictedTargetsNextPosition = monster.listening.objectInPerceptionArea.transform.position;
		if(!monster.GetFSM().isInState(HearSomethingStateOLD.Instance)
			&& !monster.GetFSM().isInState(AttackStateOLD.Instance)) {
			monster.GetFSM().ChangeState(HearSomethingStateOLD.Instance);
		}
	}
 
	private void FindNearestTarget(MonsterOLD monster) {
		nearestTargetDistance = float.MaxValue;
		nearestTargetIndexI = 0;
		nearestTargetIndexJ = 0;

		// Only a strictly smaller distance replaces the current best, so on a tie the first cell
		// in row-by-row order keeps the index.
		for(int i=0; i < monster.hits.GetLength(0); i++) {
			for(int j=0; j < monster.hits.GetLength(1); j++) {
				if(monster.hits[i,j].getHitSomething() && monster.hits[i,j].getDistance() < nearestTargetDistance) {
					nearestTargetDistance = monster.hits[i,j].getDistance();
					nearestTargetIndexI = i;
					nearestTargetIndexJ = j;
				}
			}
		}
	}
	
	private void FollowHumanIfSpotted(MonsterOLD monster) {
		if(nearestTargetDistance != float.MaxValue) {
			monster.seeingHuman = true;
			if(!monster.GetFSM().isInState(SeeHumanStateOLD.Instance)
				&& !monster.GetFSM().isInState(AttackStateOLD.Instance)) {
				monster.GetFSM().ChangeState(SeeHumanStateOLD.Instance);
			}
			targetHuman = monster.hits[nearestTargetIndexI,nearestTargetIndexJ].getTransformOfPoint();
			monster.targetsPosition = targetHuman.position + targetHuman.forward * targetHuman.GetComponent<Player>().speed * Time.fixedDeltaTime;
            monster.predictedTargetsNextPosition = targetHuman.position + targetHuman.forward * targetHuman.GetComponent<Player>().speed * Time.fixedDeltaTime * monster.hits[nearestTargetIndexI,nearestTargetIndexJ].getDistance()*4;
		} else {
			monster.seeingHuman = false;	
		}
	}

	private void FixYPosition(MonsterOLD monster) {
		if(monster.transform.position.y < -7) {
			// Casts down from height 50 for up to 70 units, reaching y = -20, against
			// terrainLayerForYFix only; with no hit the monster is left where it is.
			if(Physics.Raycast(new Vector3(monster.transform.position.x, 50f, monster.transform.position.z), Vector3.down,out monster.yFix, 70f, monster.terrainLayerForYFix)){
				Debug.Log(monster.name + "  " + monster.yFix.collider.name);
				// Places the monster 5 units above the hit collider's transform origin, not above
				// the hit point.
				monster.transform.position = new Vector3(monster.transform.position.x,monster.yFix.collider.transform.position.y+5,monster.transform.position.z);
			}
		}
	}
}
