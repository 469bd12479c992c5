//This class is returned when a raycast hits a gameobject, and holds the point of the object and the distance to it.
public class RaycastHitInfo
{
	private bool hitSomething;
	private float distance;
	private UnityEngine.Transform transformOfPoint;

	public RaycastHitInfo(bool hitSomething)
	{
		this.hitSomething = hitSomething;
	}

	public RaycastHitInfo(float distance, UnityEngine.Transform transformOfPoint)
	{
		this.hitSomething = true;
		this.distance = distance;
		this.transformOfPoint = transformOfPoint;
	}

	public bool getHitSomething()
	{
		return hitSomething;
	}

	public float getDistance()
	{
		return distance;
	}

	public UnityEngine.Transform getTransformOfPoint()
	{
		return transformOfPoint;
	}
}
