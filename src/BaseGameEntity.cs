/// <summary>
/// Gives each constructed entity an ID from a shared counter starting at zero.
/// </summary>
public class BaseGameEntity : UnityEngine.MonoBehaviour
{
	private int id;
	private static int nextValidInt = 0;

	public BaseGameEntity()
	{
		id = nextValidInt++;
	}

	public int ID()
	{
		return id;
	}
}
