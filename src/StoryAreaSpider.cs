/*
 * Runs one spider minigame area, gated by MinigameManager flags. Start finds the spider and picks
 * the FSM state that matches the chosen MonsterState. While the area's minigame is unplayed, the
 * stay callbacks start the dialogue once the player is inside and the spider is in that state.
 * They keep the spider's time counter pinned each step and reset the area if the spider leaves the
 * state. EndSequence records completion, plays the end dialogue and resets.
 */
using UnityEngine;

public class StoryAreaSpider : MonoBehaviour {

	public enum StateType {
		EAT,
		SLEEP_SPIDER,
		FIGHT,
		SPECIAL_SPIDER
	}

	private bool _playerInBounds;
	private bool _monsterInBounds;
	private bool _sequenceStarted;
	private bool _sequenceFinished;

	private MonsterOLD _spider;

	public TextAsset StartStorySequence;
	public TextAsset EndStorySequence;
	public TextAsset ClearStorySequence;

	/// <summary>
	/// Set in the Inspector; it selects the FSM state checked, the MinigameManager flag read and
	/// written, and the spider timer that LockMonsterState pins.
	/// </summary>
	public StateType MonsterState; 
	private State<MonsterOLD> _monsterStateToExamine; 

	// Use this for initialization
	void Start () {
	
		_sequenceStarted = false;
		_playerInBounds = false;
		_monsterInBounds = false;
		_sequenceFinished = false;

		// Looked up once by object name; every later FSM query and timer write goes to this
		// component.
		_spider = GameObject.Find ("SpiderMonster").GetComponent<MonsterOLD>();

		switch(MonsterState)
		{
		case StateType.EAT:
			_monsterStateToExamine = EatStateOLD.Instance;
			break;
		case StateType.FIGHT:
			_monsterStateToExamine = AttackStateOLD.Instance;
			break;
		case StateType.SLEEP_SPIDER:
			_monsterStateToExamine = SleepStateOLD.Instance;
			break;
		case StateType.SPECIAL_SPIDER:
			_monsterStateToExamine = DisguiseStateOLD.Instance;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		if(other.gameObject.tag == "HumanPlayer")
		{
			_playerInBounds = true;
		}
		else if(other.gameObject.tag == "Spider")
		{
			_monsterInBounds = true;
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "HumanPlayer")
		{
			_playerInBounds = false;
			ResetArea();
		}

	}
	
	void OnTriggerStay(Collider other)
	{

		// Nothing below runs until minigames have started and this area's minigame is unfinished.
		// For FIGHT the check is always false, so a FIGHT area never starts a sequence.
		if(MinigameManager.Instance.MinigamesStarted && MinigameTypeNotPlayedYet())
		{
			// Cleared on every stay callback and set again only when the colliding object is the
			// spider, so the flag reflects the collider of the current call.
			_monsterInBounds = false;

			if(other.gameObject.tag == "Spider")
			{
				_monsterInBounds = true;
				if(!_sequenceFinished)
				{

					if(!_sequenceStarted)
					{
						if(_playerInBounds)
						{
							// The start needs three things at once: the spider staying, the player
							// flag already set, and the spider's FSM in the chosen state.
							if(_spider.GetFSM().isInState(_monsterStateToExamine))
							{
								LockMonsterState();
								StartSequence();
							}	

						}
					}
					else
					{
						// While a sequence runs, each of the spider's stay steps either keeps
						// re-pinning its timer or resets the area once its FSM has left the chosen
						// state.
						if(!_monsterInBounds || !(_spider.GetFSM().isInState(_monsterStateToExamine)))
						{
							ResetArea();
						}
						else
						{

							LockMonsterState();

						}
						
						
					}

				}
			}

			if(other.gameObject.tag == "HumanPlayer")
			{
				_playerInBounds = true;
			}

		}	

	}

	/// <summary>
	/// Maps the chosen state to its MinigameManager completion flag; true means the minigame can
	/// still be played.
	/// </summary>
	private bool MinigameTypeNotPlayedYet()
	{
		switch(MonsterState)
		{
		case StateType.EAT:
			return !MinigameManager.Instance.SpiderEatingFinished;
		case StateType.FIGHT:
			return false;
		case StateType.SLEEP_SPIDER:
			return !MinigameManager.Instance.SpiderSleepingFinished;
		case StateType.SPECIAL_SPIDER:
			return !MinigameManager.Instance.SpiderSpecialFinished;
		}

		return false;
	}

	/// <summary>
	/// Zeroes the spider's counter for the chosen state, except the disguise counter, which is set
	/// to 5. It runs at the start and then on every spider stay step during the sequence.
	/// </summary>
	private void LockMonsterState()
	{
		switch(MonsterState)
		{
		case StateType.EAT:
			_spider.timeEaten = 0.0f;
			break;
		case StateType.FIGHT:
			_spider.timeAttacked = 0.0f;
			break;
		case StateType.SLEEP_SPIDER:
			_spider.timeSlept = 0.0f;
			break;
		case StateType.SPECIAL_SPIDER:
			_spider.timeDisguised = 5.0f;
			break;
		}
	}

	/// <summary>
	/// Lets a new sequence start, destroys every object tagged LineRenderer in the whole scene, and
	/// resets each MinigameTrackingPoint under this object.
	/// </summary>
	private void ResetArea()
	{
		_sequenceStarted = false;
		
		GameObject[] lines = GameObject.FindGameObjectsWithTag("LineRenderer");
		for(int i = 0; i < lines.Length; i++)
		{
			Destroy(lines[i]);
		}
		
		MinigameTrackingPoint[] minigameTrackPoints = this.GetComponentsInChildren<MinigameTrackingPoint>();
		foreach(MinigameTrackingPoint minigameTrackPoint in minigameTrackPoints)
		{
			minigameTrackPoint.Reset();
		}
	}
	
	public void StartSequence()
	{
		DialogueManager.Instance.BeginDialogue(StartStorySequence);
		_sequenceStarted = true;
	}
	
	/// <summary>
	/// Setting the MinigameManager flag makes MinigameTypeNotPlayedYet false, which closes the stay
	/// logic. FIGHT records no flag, but _sequenceFinished still blocks a restart here.
	/// </summary>
	public void EndSequence()
	{
		switch(MonsterState)
		{
		case StateType.EAT:
			MinigameManager.Instance.SpiderEatingFinished = true;
			break;
		case StateType.FIGHT:
			break;
		case StateType.SLEEP_SPIDER:
			MinigameManager.Instance.SpiderSleepingFinished = true;
			break;
		case StateType.SPECIAL_SPIDER:
			MinigameManager.Instance.SpiderSpecialFinished = true;
			break;
		}

		_sequenceFinished = true;
		DialogueManager.Instance.BeginDialogue(EndStorySequence);
		ResetArea();
	}
}
