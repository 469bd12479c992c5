/// <summary>
/// The spider and the stone monster: patrols its waypoints, eats and sleeps, sees and hears the
/// human player, attacks and searches. Built like Monster, on the OLD states.
/// </summary>
public class MonsterOLD : BaseGameEntity
{
	public StateMachine<MonsterOLD> stateMachine;
	public float speed = 0.05f;
	public float attackRange = 3f;
	public float beginnAttackRange = 2f;

	public Waypoint targetWaypoint;
	/// <summary>
	/// One row per height (forward, ground, up) of the rays in LookAround, 9 spreads each.
	/// </summary>
	public RaycastHitInfo[,] hits = new RaycastHitInfo[3, 9];
	public Listening listening;

	public UnityEngine.Vector3 targetsPosition;
	public UnityEngine.Vector3 predictedTargetsNextPosition;

	public UnityEngine.RaycastHit yFix;
	public UnityEngine.LayerMask terrainLayerForYFix;

	public float damageCooldown;
	public bool seeingHuman = false;
	public float positionUnreachableCooldown;

	public float timeAttacked;
	public float minAttackTime = 2f;
	public float timeAttackedFireflies;
	public float minTimeAttackFireflies = 5f;
	/// <summary>
	/// Must stay above 5: StoryAreaSpider holds the disguise by setting timeDisguised to 5.
	/// </summary>
	public float timeDisguised;
	public float minDisguiseTime = 10f;
	public float timeEaten;
	public float timeToEat = 2f;
	public float timeSlept;
	public float timeToSleep = 5f;
	public float timeWalked;
	public float timeLookedAround;
	public float minTimeToLookAround = 3f;

	/// <summary>
	/// The state machine is built in the constructor, before Start, beginning in patrol with the
	/// global state running alongside.
	/// </summary>
	public MonsterOLD()
	{
		stateMachine = new StateMachine<MonsterOLD>(this);
		stateMachine.SetCurrentState(PatrolStateOLD.Instance);
		stateMachine.SetGlobalState(GlobalStateOLD.Instance);
	}

	private void Start()
	{
		listening = GetComponentInChildren<Listening>();
	}

	private void Update()
	{
		stateMachine.Update();
	}

	public StateMachine<MonsterOLD> GetFSM()
	{
		return stateMachine;
	}

	public bool isSomethingInListeningArea()
	{
		return listening.objectInPerceptionArea != null;
	}

	//Calculates if the monster is inside a box of its speed around the target, like Monster.Near.
	public bool Near(UnityEngine.Vector3 target)
	{
		return transform.position.x > target.x - speed / 2.0f &&
			transform.position.x < target.x + speed / 2.0f &&
			transform.position.y > target.y - speed / 2.0f &&
			transform.position.y < target.y + speed / 2.0f &&
			transform.position.z > target.z - speed / 2.0f &&
			transform.position.z < target.z + speed / 2.0f;
	}

	public bool InAttackRange(UnityEngine.Vector3 target)
	{
		return UnityEngine.Vector3.Distance(transform.position, target) < attackRange;
	}

	public bool InBeginnAttackRange(UnityEngine.Vector3 target)
	{
		return UnityEngine.Vector3.Distance(transform.position, target) < beginnAttackRange;
	}

	//Turns the monster to face the target, staying upright.
	public void RotateMonsterTo(UnityEngine.Vector3 target)
	{
		transform.LookAt(new UnityEngine.Vector3(target.x, transform.position.y, target.z));
	}

	public void Chase(UnityEngine.Vector3 target)
	{
		GetComponent<UnityEngine.NavMeshAgent>().SetDestination(target);
	}

	//The same 27 rays as Monster.LookAround: 9 sideways spreads at the forward, ground and up
	//heights.
	public void LookAround()
	{
		float[] sideways = { 1.5f, 0.8f, 0.3f, 0.1f, 0f, -0.1f, -0.3f, -0.8f, -1.5f };
		float[] heights = { 0f, -0.5f, 0.5f };

		for (int i = 0; i < heights.Length; i++)
		{
			for (int j = 0; j < sideways.Length; j++)
			{
				hits[i, j] = shootRaycast(transform.forward + transform.right * sideways[j] + transform.up * heights[i]);
			}
		}
	}

	//Only a ray whose first hit is the human player counts as a hit.
	private RaycastHitInfo shootRaycast(UnityEngine.Vector3 direction)
	{
		UnityEngine.RaycastHit hit;
		if (UnityEngine.Physics.Raycast(transform.position, direction, out hit) && hit.collider.tag == "HumanPlayer")
		{
			return new RaycastHitInfo(hit.distance, hit.transform);
		}
		return new RaycastHitInfo(false);
	}
}
