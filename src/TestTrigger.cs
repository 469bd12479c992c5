using UnityEngine;

public class TestTrigger : MonoBehaviour {

	public bool grow = false;
	public float timer = 0;

	private Vector3 origScale;
	private Vector3 targScale;

	// Update is called once per frame
	void Update () {
	
		if (grow)
		{
			timer += Time.deltaTime;
			// The timer is the lerp fraction, so growth takes one second, and the lerp clamps any
			// value past 1.
			transform.localScale = Vector3.Lerp(origScale, targScale, timer);
		}
		
		if (timer >= 1f)
		{
			grow = false;
		}
	}
	
	public void Grow() {
		grow = true;
		// The timer restarts, so each call grows by one unit from the current scale over one second.
		timer = 0;
		origScale = transform.localScale;
		targScale = origScale + new Vector3(1, 1, 1);
	}
	
}
