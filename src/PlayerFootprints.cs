/*
 * Stamps a footprint each time this object has moved more than FootprintSpacing from the last
 * stamp. If no Footprints is assigned, it uses the one on the object named "FootprintData".
 */
using UnityEngine;

public class PlayerFootprints : MonoBehaviour
{
	public Footprints Footprints;
    public int FootprintType;
	public float FootprintSpacing = 2.0f;
	
	private Vector3 _lastPos = Vector3.zero;

	void Start ()
	{
		_lastPos = this.transform.position;

		if (!Footprints)
		{
			this.Footprints = GameObject.Find("FootprintData").GetComponent<Footprints>();
		}
	}

	// Update is called once per frame
	void Update ()
	{
		// Distance squared
		float dist = (_lastPos - this.transform.position).sqrMagnitude;
		// Squared distances are compared, so a spacing of 2 gives a threshold of 4.
		if (dist > FootprintSpacing * FootprintSpacing)
		{
			// Stamp surface!
			Footprints.AddFootprint(this.transform.position, this.transform.forward, this.transform.right, FootprintType);
			_lastPos = this.transform.position;
		}
	}
}
