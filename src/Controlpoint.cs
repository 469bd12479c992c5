/// <summary>
/// Unity component that holds one public GameObject reference named waypoint.
/// </summary>
public class Controlpoint : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject waypoint;
}
