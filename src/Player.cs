/// <summary>
/// The human player as the monsters perceive it: how it moves, how fast, and whether a monster
/// that hears it is hurting it.
/// </summary>
public class Player : UnityEngine.MonoBehaviour
{
	public enum State
	{
		Walking,
		Crawling
	}

	public State movement = State.Walking;
	public bool receiveDamage;
	public float speed = 5f;
}
