/// <summary>
/// Runs the global state and then the current state of its owner once per Update.
/// </summary>
public class StateMachine<T>
{
	private T owner;
	private State<T> currentState;
	private State<T> globalState;

	public StateMachine(T owner)
	{
		this.owner = owner;
	}

	public void SetCurrentState(State<T> state)
	{
		currentState = state;
	}

	public void SetGlobalState(State<T> state)
	{
		globalState = state;
	}

	public void Update()
	{
		if (globalState != null)
		{
			globalState.Execute(owner);
		}
		if (currentState != null)
		{
			currentState.Execute(owner);
		}
	}

	public void ChangeState(State<T> newState)
	{
		currentState.Exit(owner);
		currentState = newState;
		currentState.Enter(owner);
	}

	public bool isInState(State<T> state)
	{
		return currentState == state;
	}
}
