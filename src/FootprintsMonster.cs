using UnityEngine;

public class FootprintsMonster : MonoBehaviour
{
	public Footprints Footprints;
	public int FootprintType;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Stamps one footprint at the current position and facing. Nothing in this class calls it.
	/// </summary>
	public void AddFootprint()
	{
		Footprints.AddFootprint(this.transform.position, this.transform.forward, this.transform.right, FootprintType);
	}
}
