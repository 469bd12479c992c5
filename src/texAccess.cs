using UnityEngine;

public class texAccess : MonoBehaviour {

	private float illu=0;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//test with increasing light intensity over time
		illu += 0.1f*Time.deltaTime;
		// The value rises by 0.1 per second without a limit.
		renderer.material.SetFloat("_IlluminationPower",illu);
	}
}
