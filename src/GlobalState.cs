/*
 * Execute refreshes the monster's sight data, picks the nearest hit and, on a sighting, forces
 * SeeHumanState and stores the target's current and predicted positions. The nearest-hit fields
 * are shared by every monster through the singleton, so FindNearestTarget must run right before
 * FollowHumanIfSpotted reads them.
 */
using UnityEngine;

public class GlobalState : State<Monster> {

	private static GlobalState instance;

	private float nearestTargetDistance = 0f;
	private int nearestTargetIndex = 0;
	private Transform targetHuman;

	//This class follows the singleton patterns
	private GlobalState() {}
	
	public static GlobalState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new GlobalState();
			}
			return instance;
		}
	}
	
	public override void Enter(Monster monster)
	{
	}

	
	public override void Execute(Monster monster)
	{	
		monster.LookAround ();
		FindNearestTarget (monster);
		FollowHumanIfSpotted (monster);

		// Damage Timer runs down here
		if (monster.damageCooldown >= 0) {
			monster.damageCooldown-=Time.deltaTime;
		}
	}
	
	public override void Exit(Monster monster)
	{
		
	}

	/// <summary>
	/// When no entry in hits reports a hit, nearestTargetDistance stays at float.MaxValue, which
	/// FollowHumanIfSpotted reads as nothing seen.
	/// </summary>
	private void FindNearestTarget(Monster monster) {
		nearestTargetDistance = float.MaxValue;
		nearestTargetIndex = 0;
		
		for(int i=0; i < monster.hits.Length; i++) {
			if(monster.hits[i].getHitSomething() && monster.hits[i].getDistance() < nearestTargetDistance) {
				nearestTargetDistance = monster.hits[i].getDistance();
				nearestTargetIndex = i;
			}
		}
	}
	
	private void FollowHumanIfSpotted(Monster monster) {
		if(nearestTargetDistance != float.MaxValue) {
			monster.seeingHuman = true;
			if(!monster.GetFSM().isInState(SeeHumanState.Instance)) {
				monster.GetFSM().ChangeState(SeeHumanState.Instance);
			}
			targetHuman = monster.hits[nearestTargetIndex].getTransformOfPoint();
            monster.targetsPosition = targetHuman.position + targetHuman.forward * targetHuman.GetComponent<Player>().speed * Time.fixedDeltaTime;
            // The prediction multiplies the one-step lead by distance times 4, so a target 10
            // units away is projected 40 fixed steps ahead along its forward direction.
            monster.predictedTargetsNextPosition = targetHuman.position + targetHuman.forward * targetHuman.GetComponent<Player>().speed * Time.fixedDeltaTime * monster.hits[nearestTargetIndex].getDistance()*4;
        }
        else {
			monster.seeingHuman = false;	
		}
	}
}
