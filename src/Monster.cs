public class Monster : BaseGameEntity
{
	public StateMachine<Monster> stateMachine;
	public float speed = 0.05f;

	/// <summary>
	/// Seconds that must pass between two damage hits on the player.
	/// </summary>
	public const float TIMEUNTILALLOWEDTODEALNEXTDAMAGE = 3.0f;
	public Waypoint targetWaypoint;
	public UnityEngine.Vector3 oldPosition;
	/// <summary>
	/// One entry per ray in LookAround: 9 horizontal spreads times 3 heights.
	/// </summary>
	public RaycastHitInfo[] hits = new RaycastHitInfo[27];

	private UnityEngine.RaycastHit hit;
	private bool didRaycastHitSomething;
	public UnityEngine.Vector3 targetsPosition;
	public UnityEngine.Vector3 predictedTargetsNextPosition;

	public float damageCooldown;
	public bool seeingHuman = false;
	public float timeEaten;

	/// <summary>
	/// The state machine is built in the constructor, before Start, beginning in patrol with the
	/// global state running alongside.
	/// </summary>
	public Monster()
	{
		stateMachine = new StateMachine<Monster>(this);
		stateMachine.SetCurrentState(PatrolState.Instance);
		stateMachine.SetGlobalState(GlobalState.Instance);
	}

	private void Start()
	{
		oldPosition = transform.position;
	}

	private void Update()
	{
		stateMachine.Update();
	}

	//This function is used to give the target position to the navmesh in order
	//to move to next wp or do chases after human player.
	public void GoToNextWaypoint(UnityEngine.Vector3 target)
	{
		GetComponent<UnityEngine.NavMeshAgent>().SetDestination(target);
	}

	//This function let's us calculate if the monster is near a certain spot.
	//Used to detect if we are close to food or sleep wp.

	public bool Near(UnityEngine.Vector3 target)
	{
		//Calculates the boundries of the object with a given speed range, thus enabling
		//a "smooth" way of detecting if we are close to a object
		return transform.position.x > target.x - speed / 2.0f &&
			transform.position.x < target.x + speed / 2.0f &&
			transform.position.y > target.y - speed / 2.0f &&
			transform.position.y < target.y + speed / 2.0f &&
			transform.position.z > target.z - speed / 2.0f &&
			transform.position.z < target.z + speed / 2.0f;
	}

	public StateMachine<Monster> GetFSM()
	{
		return stateMachine;
	}

	//Makes a "cone" infront of the monster towards the direction it's going.
	//This makes us able to calculate the position of the human player. 
	//First we call the actual shootRaycast function, which handles the raycasting,
	//Then we store it in a array.

	public void LookAround()
	{
		//y=1 (Ground, facing forward)
		hits[0] = shootRaycast(transform.forward + transform.right * 1.5f);
		hits[1] = shootRaycast(transform.forward + transform.right * 0.8f);
		hits[2] = shootRaycast(transform.forward + transform.right * 0.3f);
		hits[3] = shootRaycast(transform.forward + transform.right * 0.1f);
		hits[4] = shootRaycast(transform.forward);
		hits[5] = shootRaycast(transform.forward - transform.right * 0.1f);
		hits[6] = shootRaycast(transform.forward - transform.right * 0.3f);
		hits[7] = shootRaycast(transform.forward - transform.right * 0.8f);
		hits[8] = shootRaycast(transform.forward - transform.right * 1.5f);

		//Y=0 (Ground)
		hits[9] = shootRaycast((transform.forward + transform.right * 1.5f) - transform.up * 0.5f);
		hits[10] = shootRaycast((transform.forward + transform.right * 0.8f) - transform.up * 0.5f);
		hits[11] = shootRaycast((transform.forward + transform.right * 0.3f) - transform.up * 0.5f);
		hits[12] = shootRaycast((transform.forward + transform.right * 0.1f) - transform.up * 0.5f);
		hits[13] = shootRaycast(transform.forward - transform.up * 0.5f);
		hits[14] = shootRaycast((transform.forward - transform.right * 0.1f) - transform.up * 0.5f);
		hits[15] = shootRaycast((transform.forward - transform.right * 0.3f) - transform.up * 0.5f);
		hits[16] = shootRaycast((transform.forward - transform.right * 0.8f) - transform.up * 0.5f);
		hits[17] = shootRaycast((transform.forward - transform.right * 1.5f) - transform.up * 0.5f);

		//Y=2 (Up)
		hits[18] = shootRaycast((transform.forward + transform.right * 1.5f) + transform.up * 0.5f);
		hits[19] = shootRaycast((transform.forward + transform.right * 0.8f) + transform.up * 0.5f);
		hits[20] = shootRaycast((transform.forward + transform.right * 0.3f) + transform.up * 0.5f);
		hits[21] = shootRaycast((transform.forward + transform.right * 0.1f) + transform.up * 0.5f);
		hits[22] = shootRaycast(transform.forward + transform.up * 0.5f);
		hits[23] = shootRaycast((transform.forward - transform.right * 0.1f) + transform.up * 0.5f);
		hits[24] = shootRaycast((transform.forward - transform.right * 0.3f) + transform.up * 0.5f);
		hits[25] = shootRaycast((transform.forward - transform.right * 0.8f) + transform.up * 0.5f);
		hits[26] = shootRaycast((transform.forward - transform.right * 1.5f) + transform.up * 0.5f);
	}

	//Handles the raycasting, and returns a class called RaycastHitInfo
	//Returns distance and transform of the point we hit.

	private RaycastHitInfo shootRaycast(UnityEngine.Vector3 direction)
	{
		// Unlimited range, and only the first collider counts, so anything between the monster and
		// the player blocks sight.
		didRaycastHitSomething = UnityEngine.Physics.Raycast(transform.position, direction, out hit);

		if (didRaycastHitSomething)
		{
			// Hits on other objects are reported as no hit, so a true result always means the
			// player was seen.
			if (hit.collider.tag == "HumanPlayer")
			{
				return new RaycastHitInfo(hit.distance, hit.transform);
			}
			else
			{
				return new RaycastHitInfo(false);
			}
		}
		else
		{
			return new RaycastHitInfo(false);
		}
	}

	public void Chase(UnityEngine.Vector3 target)
	{
		GetComponent<UnityEngine.NavMeshAgent>().SetDestination(target);
	}
}
