using UnityEngine;

public class DrawLine : MonoBehaviour
{
	public Vector3 Origin, Destination;
	public float DrawSpeed = 6.0f;
	public float LineWidth = 0.1f;

	private LineRenderer _lineRenderer;
	private float _counter;
	private float _dist;
		
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (_dist > 0 && _counter < 1)
		{
			// With DrawSpeed 6, _counter grows by 0.1 / 6 ≈ 0.0167 per frame and Mathf.Lerp clamps it
			// to 0..1, so x reaches _dist after about 60 frames, however long the line.
			_counter += .1f / DrawSpeed;

			float x = Mathf.Lerp(0, _dist, _counter);

			Vector3 pointAlongLine = x * Vector3.Normalize(Destination - Origin) + Origin;
			
			_lineRenderer.SetPosition(1, pointAlongLine);
		}
	}

	/// <summary>
	/// Must be called before anything is drawn. Until then _dist is 0, so Update never moves the
	/// line end.
	/// </summary>
	public void Activate()
	{
		_lineRenderer = GetComponent<LineRenderer>();
		_lineRenderer.SetWidth(LineWidth, LineWidth);
		_lineRenderer.SetPosition(0, Origin);
		// Both ends start at Origin, so the line grows out from there.
		_lineRenderer.SetPosition(1, Origin);
		_dist = Vector3.Distance(Origin, Destination);
	}
}
