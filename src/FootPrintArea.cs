using UnityEngine;

public class FootPrintArea : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// FootprintRenderer still reads this renderer's bounds as the reveal area. Only the
		// drawing is switched off.
		GetComponent<MeshRenderer>().enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
