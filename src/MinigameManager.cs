using UnityEngine;

/// <summary>
/// Which observation minigames have begun and which are finished, for the whole scene.
/// </summary>
public class MinigameManager : MonoBehaviour
{
	public static MinigameManager Instance;

	public bool MinigamesStarted;
	public bool SpiderEatingFinished;
	public bool SpiderSleepingFinished;
	public bool SpiderSpecialFinished;
	public bool StoneMonsterEatingFinished;
	public bool StoneMonsterFightingFinished;
	public bool StoneMonsterSpecialFinished;

	void Awake ()
	{
		Instance = this;
	}
}
