/*
 * Moves this object's local height up and down along a sine wave while there is horizontal or
 * vertical axis input, and holds it at Midpoint when there is none. The phase grows by
 * BobbingSpeed each frame and wraps at 2π. The swing is scaled by BobbingAmount and by the input
 * strength.
 */
using UnityEngine;

public class ViewBobbing : MonoBehaviour {

	private float _timer;
	private bool _isStepping;

	public float BobbingSpeed = 0.18f;
	public float BobbingAmount = 0.2f;
	public float Midpoint = 2f;

	// Use this for initialization

	void Start () {

	
	}

	// Update is called once per frame
	void Update () {
	
		if(_isStepping)
		{
			Debug.Log("step");
			_isStepping = false;
		}

		float bobMagnitude = 0.0f;
		float ax = Input.GetAxis("Horizontal");
		float ay = Input.GetAxis("Vertical");
		// With no input the phase restarts at 0, so the next movement begins at sin(0) = 0, right
		// at Midpoint.
		if(Mathf.Abs(ax) == 0 && Mathf.Abs(ay) == 0)
		{
			_timer = 0.0f;
		}	
		else
		{
			// The sine is sampled before the step, so the first frame of movement is flat. The
			// wrap keeps the phase in 0 to 2π; at 0.18 per frame a full bob takes about 35 frames.
			bobMagnitude = Mathf.Sin(_timer);
			
			_timer = _timer + BobbingSpeed;
			if(_timer > (Mathf.PI * 2.0f))
			{
				_timer = _timer - (Mathf.PI * 2.0f);
			}
		}
		
		if(bobMagnitude != 0.0f)
		{
			// The input strength is summed and capped at 1. For example, a phase of π/2 with full
			// input and the defaults gives 2 + 1 × 0.2 = 2.2.
			float translateChange = Mathf.Abs(ax) + Mathf.Abs(ay);
			translateChange = Mathf.Clamp(translateChange, 0.0f, 1.0f);
			
			float translateAmount = bobMagnitude * BobbingAmount; 
			translateAmount = translateChange * translateAmount;
			
			transform.localPosition = new Vector3 (transform.localPosition.x, Midpoint + translateAmount, transform.localPosition.z);
		}
		else
		{
			transform.localPosition = new Vector3 (transform.localPosition.x, Midpoint, transform.localPosition.z);
		}
	}
	
	public bool IsStepping()
	{
		return _isStepping;	
	}

}
