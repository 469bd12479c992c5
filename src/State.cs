/// <summary>
/// One state of an entity's finite state machine; the same instance serves every entity.
/// </summary>
public abstract class State<T>
{
	public abstract void Enter(T entity);

	public abstract void Execute(T entity);

	public abstract void Exit(T entity);
}
