/// <summary>
/// On Start, gives its renderer the first material in enemyMaterials.
/// </summary>
public class Spidey : UnityEngine.MonoBehaviour
{
	public UnityEngine.Material[] enemyMaterials = new UnityEngine.Material[2];

	private void Start()
	{
		renderer.material = enemyMaterials[0];
	}
}
