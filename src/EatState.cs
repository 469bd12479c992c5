using UnityEngine;

public class EatState : State<Monster>
{
	private static EatState instance;

	/// <summary>
	/// Each monster keeps its own timer in timeEaten; the limit is shared.
	/// </summary>
	private float timeToEat = 2f;

	//This class follows the singleton patterns
	private EatState() {}

	public static EatState Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new EatState();
			}
			return instance;
		}
	}

	public override void Enter(Monster monster)
	{
		monster.timeEaten = 0f;
        Debug.Log ("Nom nom!");
	}


	public override void Execute(Monster monster)
	{
        monster.timeEaten += Time.deltaTime;
        // Green and blue drop by half per second: at 1 s the colour is (1, 0.5, 0.5), at 2 s pure
        // red. Exit sets it back to white.
        monster.renderer.material.color =  new Color(1, 1 - monster.timeEaten/timeToEat, 1 - monster.timeEaten/timeToEat);
		if(monster.timeEaten > timeToEat)
		{
            monster.stateMachine.ChangeState(PatrolState.Instance);
		}
	}

	public override void Exit(Monster monster)
	{
		Debug.Log ("Burp!");
        monster.renderer.material.color =  new Color(1, 1, 1);
	}
}
