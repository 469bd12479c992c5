using UnityEngine;
using Xunit;

public class MonsterTests : Scene
{
	[Fact]
	public void NewMonsterPatrolsToTheEatWaypointEatsThenPatrolsOn()
	{
		Waypoint[] ring = Ring("wEw", 0, 4);
		Monster monster = NewMonster(0, 0, ring[0]);

		Assert.True(RunUntil(() => monster.GetFSM().isInState(EatState.Instance)));
		Assert.Equal(ring[1].transform.position, monster.transform.position);
		Assert.Same(ring[2], monster.targetWaypoint);
		Run(10);
		Assert.True(monster.renderer.material.color.g < 1);

		Assert.True(RunUntil(() => monster.GetFSM().isInState(PatrolState.Instance), 25));
		Assert.Equal(1f, monster.renderer.material.color.g);
		Run(3);
		Assert.True(monster.transform.position.x > ring[1].transform.position.x);
	}

	[Fact]
	public void NewMonsterSeesChasesAndLosesTheHuman()
	{
		Monster monster = NewMonster(0, 0, Ring("ww", 20, 0)[0]);
		GameObject human = Human(0, 8);

		Run(2);
		Assert.True(monster.GetFSM().isInState(SeeHumanState.Instance));
		Assert.True(monster.transform.position.z > 0);

		human.transform.position = new Vector3(0, 500, 0);
		Run(1);
		Assert.False(monster.seeingHuman);
		Assert.True(monster.GetFSM().isInState(PatrolState.Instance));
	}

	[Fact]
	public void AColliderInBetweenHidesTheHuman()
	{
		Monster monster = NewMonster(0, 0, Ring("ww", 20, 0)[0]);
		Human(0, 8);
		Box(Make("Wall", 0, 1, 4), 10, 4, 1);

		Run(2);
		Assert.False(monster.seeingHuman);
		Assert.True(monster.GetFSM().isInState(PatrolState.Instance));
	}

	[Fact]
	public void OldMonsterPatrolsEatsAndSleeps()
	{
		Waypoint[] ring = Ring("wES", 0, 4);
		MonsterOLD monster = OldMonster(0, 0, ring[0]);
		Animator animator = monster.GetComponent<Animator>();

		Assert.True(RunUntil(() => monster.GetFSM().isInState(EatStateOLD.Instance)));
		Assert.True(animator.GetBool("eat"));
		Assert.True(RunUntil(() => monster.GetFSM().isInState(SleepStateOLD.Instance)));
		Assert.False(animator.GetBool("eat"));
		Assert.True(animator.GetBool("sleep"));
		Assert.Equal(ring[2].transform.position, monster.transform.position);

		Assert.True(RunUntil(() => monster.GetFSM().isInState(PatrolStateOLD.Instance)));
		Assert.False(animator.GetBool("sleep"));
		Assert.Same(ring[0], monster.targetWaypoint);
	}

	[Fact]
	public void OldMonsterSeesChasesAttacksSearchesAndReturns()
	{
		Waypoint[] ring = Ring("ww", 0, -4);
		MonsterOLD monster = OldMonster(0, 0, ring[1]);
		GameObject human = Human(0, 8, Player.State.Crawling);

		Run(1);
		Assert.True(monster.GetFSM().isInState(SeeHumanStateOLD.Instance));
		Assert.True(RunUntil(() => monster.GetFSM().isInState(AttackStateOLD.Instance), 50));
		Assert.True(monster.GetComponent<Animator>().GetBool("attack"));

		human.transform.position = new Vector3(0, 1, 20);
		Run(1);
		human.transform.position = new Vector3(0, 500, 0);
		Assert.True(RunUntil(() => monster.GetFSM().isInState(GoToPredictedPositionStateOLD.Instance)));
		Assert.True(monster.timeAttacked > monster.minAttackTime);
		Assert.True(RunUntil(() => monster.GetFSM().isInState(GoBackToLastWaypointStateOLD.Instance)));
		Assert.True(RunUntil(() => monster.GetFSM().isInState(PatrolStateOLD.Instance)));
		Assert.Equal(ring[0].transform.position, monster.transform.position);
	}

	[Fact]
	public void SearchGivesUpAfterTenSeconds()
	{
		MonsterOLD monster = OldMonster(0, 0, Ring("ww", 0, -4)[1]);
		Run(1);
		monster.predictedTargetsNextPosition = new Vector3(0, 1, 200);
		monster.GetFSM().ChangeState(GoToPredictedPositionStateOLD.Instance);

		Run(99);
		Assert.True(monster.GetFSM().isInState(GoToPredictedPositionStateOLD.Instance));
		Run(2);
		Assert.True(monster.GetFSM().isInState(GoBackToLastWaypointStateOLD.Instance));
	}

	[Fact]
	public void OldMonsterHearsAWalkingPlayerAndAttacks()
	{
		MonsterOLD monster = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
		GameObject human = Human(0, -2.5f);

		Assert.True(RunUntil(() => monster.GetFSM().isInState(HearSomethingStateOLD.Instance), 5));
		Assert.True(human.GetComponent<Player>().receiveDamage);
		Assert.True(RunUntil(() => monster.GetFSM().isInState(AttackStateOLD.Instance), 20));
	}

	[Fact]
	public void APlayerGoneOnceTheMonsterIsInReachIsSearchedFor()
	{
		MonsterOLD monster = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
		GameObject human = Human(0, -2.5f);
		Assert.True(RunUntil(() => monster.GetFSM().isInState(HearSomethingStateOLD.Instance), 5));

		monster.transform.position = human.transform.position + new Vector3(0, 0, 2.2f);
		human.SetActive(false);
		Run(2);
		Assert.True(monster.GetFSM().isInState(GoToPredictedPositionStateOLD.Instance));
	}

	[Fact]
	public void ACrawlingPlayerIsNotHeard()
	{
		MonsterOLD monster = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
		GameObject human = Human(0, -2.5f, Player.State.Crawling);

		Run(5);
		Assert.Null(monster.listening.objectInPerceptionArea);
		Assert.False(human.GetComponent<Player>().receiveDamage);
		Assert.True(monster.GetFSM().isInState(PatrolStateOLD.Instance));
	}

	[Fact]
	public void AStoneIsHeardOnlyOnceItHasHitTheGround()
	{
		Ground();
		MonsterOLD monster = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
		GameObject stone = Make("Stone", 3, 2, 0, "PickupStone");
		Box(stone, 0.3f, 0.3f, 0.3f);
		stone.AddComponent<PickupItem>();

		Run(3);
		Assert.Null(monster.listening.objectInPerceptionArea);

		stone.transform.position = new Vector3(3, 0.1f, 0);
		Assert.True(RunUntil(() => monster.GetFSM().isInState(GoBackToLastWaypointStateOLD.Instance), 5));
		Assert.Same(stone, monster.listening.objectInPerceptionArea);
	}

	[Fact]
	public void AFallenMonsterIsPutBackOnTheTerrain()
	{
		Ground();
		MonsterOLD monster = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
		monster.GetComponent<NavMeshAgent>().enabled = false;

		monster.transform.position = new Vector3(0, -5, 0);
		Run(1);
		Assert.Equal(-5f, monster.transform.position.y);

		monster.transform.position = new Vector3(0, -10, 0);
		Run(1);
		Assert.Equal(4f, monster.transform.position.y);
	}

	[Fact]
	public void TimedStatesPlayTheirAnimationForTheirTimeThenPatrol()
	{
		MonsterOLD monster = OldMonster(0, 0, Ring("ww", 20, 0)[0]);
		GameObject body = Make("Spidey", 0, 1, 0, "Untagged", monster.transform);
		body.AddComponent<MeshRenderer>();
		Spidey spidey = body.AddComponent<Spidey>();
		spidey.enemyMaterials = new Material[] { new Material("spider"), new Material("disguised") };
		Animator animator = monster.GetComponent<Animator>();
		Run(1);

		var states = new (State<MonsterOLD> state, string flag, float seconds)[]
		{
			(DisguiseStateOLD.Instance, "disguise", monster.minDisguiseTime),
			(AttackFirefliesStateOLD.Instance, "attack", monster.minTimeAttackFireflies),
			(LookAroundStateOLD.Instance, "lookaround", monster.minTimeToLookAround),
			(GoUpStateOLD.Instance, "go_up", 12f),
		};
		foreach (var s in states)
		{
			monster.GetFSM().ChangeState(s.state);
			Assert.True(animator.GetBool(s.flag));
			Assert.Same(spidey.enemyMaterials[s.state == DisguiseStateOLD.Instance ? 1 : 0], body.renderer.material);
			Run((int)(s.seconds * 10) - 1);
			Assert.True(monster.GetFSM().isInState(s.state));
			Run(2);
			Assert.True(monster.GetFSM().isInState(PatrolStateOLD.Instance));
			Assert.False(animator.GetBool(s.flag));
		}
		Assert.Same(spidey.enemyMaterials[0], body.renderer.material);
	}
}
