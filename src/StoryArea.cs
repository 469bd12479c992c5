/*
 * Tracks trigger contacts from objects tagged HumanPlayer and Monster, and plays the start
 * dialogue through DialogueManager once both are inside. OnTriggerEnter and OnTriggerExit keep the
 * presence flags. OnTriggerStay starts the sequence while the player stays and the monster flag is
 * set. Either one leaving clears the started flag, so the sequence can play again on re-entry.
 */
using UnityEngine;

public class StoryArea : MonoBehaviour {

	private bool _playerInBounds;
	private bool _monsterInBounds;
	private bool _sequenceStarted;

	public TextAsset StartStorySequence;
	public TextAsset EndStorySequence;

	// Use this for initialization
	void Start () {
	
		_sequenceStarted = false;
		_playerInBounds = false;
		_monsterInBounds = false;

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
		else if(other.gameObject.tag == "Monster")
		{
			_monsterInBounds = true;
		}
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag == "HumanPlayer")
		{
			_playerInBounds = false;
			_sequenceStarted = false;
			ResetArea();
		}
		else if(other.gameObject.tag == "Monster")
		{
			_monsterInBounds = false;
			_sequenceStarted = false;
		}
	}

	/// <summary>
	/// The sequence starts from the player's own stay callback, so a monster that is already inside
	/// is noticed on the next physics step the player spends in the trigger.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if(!_sequenceStarted)
		{
			if(other.gameObject.tag == "HumanPlayer")
			{
				if(_monsterInBounds)
				{
					StartSequence();
				}
			}
		}
	}

	void ResetArea()
	{

	}

	public void StartSequence()
	{
		DialogueManager.Instance.BeginDialogue(StartStorySequence);
		// Set after BeginDialogue so later stay steps skip the start and the dialogue does not
		// restart on every physics step.
		_sequenceStarted = true;
	}

	public void EndSequence()
	{
		DialogueManager.Instance.BeginDialogue(EndStorySequence);
	}
}
