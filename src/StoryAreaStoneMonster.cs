/*
 * Runs one stone monster minigame area with the same flow as the spider areas, against the object
 * named StoneMonster. Start maps MonsterState to an FSM state; SLEEP_STONEMONSTER and
 * SPECIAL_STONEMONSTER both check LookAroundStateOLD. While that minigame is unplayed, the stay
 * callbacks start the dialogue when the player is inside and the monster is in the state. They
 * re-pin its timer each step and reset the area if it leaves. EndSequence stores completion in
 * MinigameManager.
 */
using UnityEngine;

public class StoryAreaStoneMonster : MonoBehaviour {

	public enum StateType {
		EAT,
		SLEEP_STONEMONSTER,
		FIREFLIES,
		SPECIAL_STONEMONSTER
	}
	
	private bool _playerInBounds;
	private bool _monsterInBounds;
	private bool _sequenceStarted;
	private bool _sequenceFinished;

	private MonsterOLD _stoneMonster;

	public TextAsset StartStorySequence;
	public TextAsset EndStorySequence;
	public TextAsset ClearStorySequence;

	/// <summary>
	/// Set in the Inspector; it decides the state checked, the completion flag used and the timer
	/// that LockMonsterState writes.
	/// </summary>
	public StateType MonsterState;
	private State<MonsterOLD> _monsterStateToExamine;

	// Use this for initialization
	void Start () {
		
		_sequenceStarted = false;
		_playerInBounds = false;
		_monsterInBounds = false;
		_sequenceFinished = false;

		// Looked up once by object name; all later FSM checks and timer writes go to this
		// component.
		_stoneMonster = GameObject.Find ("StoneMonster").GetComponent<MonsterOLD>();

		switch(MonsterState)
		{
		case StateType.EAT:
			_monsterStateToExamine = EatStateOLD.Instance;
			break;
		case StateType.FIREFLIES:
			_monsterStateToExamine = AttackFirefliesStateOLD.Instance;
			break;
		case StateType.SLEEP_STONEMONSTER:
			// Both the sleep and special choices examine the look-around state, so they start on
			// the same monster behaviour and differ only in the flags they read and write.
			_monsterStateToExamine = LookAroundStateOLD.Instance;
			break;
		case StateType.SPECIAL_STONEMONSTER:
			_monsterStateToExamine = LookAroundStateOLD.Instance;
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
		else if(other.gameObject.tag == "StoneMonster")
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

		// The gate needs minigames started and this type unfinished. SLEEP_STONEMONSTER always
		// fails it, so an area with that choice never starts.
		if(MinigameManager.Instance.MinigamesStarted && MinigameTypeNotPlayedYet())
		{
			// Reset on each stay callback and set again only by the monster's own callback, so it
			// describes the current collider rather than lasting presence.
			_monsterInBounds = false;

			if(other.gameObject.tag == "StoneMonster")
			{
				_monsterInBounds = true;
	
				if(!_sequenceFinished)
				{

					if(!_sequenceStarted)
					{
						if(_playerInBounds)
						{
							// Starting needs the monster staying, the player flag set by an
							// earlier enter or stay, and the monster's FSM in the chosen state,
							// all at the same time.
							if(_stoneMonster.GetFSM().isInState(_monsterStateToExamine))
							{
								LockMonsterState();
								StartSequence();
							}	

						}
					}
					else
					{
						// During a running sequence, each monster stay step either re-pins the
						// timer or, once the FSM leaves the chosen state, resets the area so the
						// start checks run again.
						if(!_monsterInBounds || !(_stoneMonster.GetFSM().isInState(_monsterStateToExamine)))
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
	/// Returns true while the matching MinigameManager completion flag is unset. FIREFLIES maps to
	/// the fighting flag.
	/// </summary>
	private bool MinigameTypeNotPlayedYet()
	{
		switch(MonsterState)
		{
		case StateType.EAT:
			return !MinigameManager.Instance.StoneMonsterEatingFinished;
		case StateType.FIREFLIES:
			return !MinigameManager.Instance.StoneMonsterFightingFinished;
		case StateType.SLEEP_STONEMONSTER:
			return false;
		case StateType.SPECIAL_STONEMONSTER:
			return !MinigameManager.Instance.StoneMonsterSpecialFinished;
		}
		
		return false;
	}

	/// <summary>
	/// Zeroes the monster's counter for the chosen state; the sleep and special choices both reset
	/// the look-around counter.
	/// </summary>
	private void LockMonsterState()
	{
		switch(MonsterState)
		{
		case StateType.EAT:
			_stoneMonster.timeEaten = 0.0f;
			break;
		case StateType.FIREFLIES:
			_stoneMonster.timeAttackedFireflies = 0.0f;
			break;
		case StateType.SLEEP_STONEMONSTER:
			_stoneMonster.timeLookedAround = 0.0f;
			break;
		case StateType.SPECIAL_STONEMONSTER:
			_stoneMonster.timeLookedAround = 0.0f;
			break;
		}
	}

	/// <summary>
	/// Clears the started flag, destroys all scene objects tagged LineRenderer, and resets the
	/// MinigameTrackingPoint components under this area.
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
	/// Completion closes the stay gate through MinigameManager. SLEEP_STONEMONSTER writes no flag,
	/// but _sequenceFinished still stops another start in this area.
	/// </summary>
	public void EndSequence()
	{
		switch(MonsterState)
		{
		case StateType.EAT:
			MinigameManager.Instance.StoneMonsterEatingFinished = true;
			break;
		case StateType.FIREFLIES:
			MinigameManager.Instance.StoneMonsterFightingFinished = true;
			break;
		case StateType.SLEEP_STONEMONSTER:
			break;
		case StateType.SPECIAL_STONEMONSTER:
			MinigameManager.Instance.StoneMonsterSpecialFinished = true;
			break;
		}

		_sequenceFinished = true;
		DialogueManager.Instance.BeginDialogue(EndStorySequence);
		ResetArea();
	}
}
