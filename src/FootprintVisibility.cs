/*
 * Fades a spawned footprint's material from transparent to opaque, and after Delete fades it back
 * out and destroys the object. Awake zeroes the alpha before Start turns the fade-in on. Delete
 * also stops any fade-in that is still running.
 */
using UnityEngine;

public class FootprintVisibility : MonoBehaviour {
	private Material _m;
	private bool _gettingVisible;
	private bool _gettingInvisible;

	void Start () {
		_gettingVisible = true;
	}
	
	void Awake () {	
		_m = renderer.material;
		_m.color = new Color (_m.color.r, _m.color.g, _m.color.b, 0.00f);
	}
	
	void Update () {
		if (_gettingVisible)
		{
			// At 0.05 per frame, a full fade in or out takes 20 frames.
			float newAlpha = _m.color.a + 0.05f;
			if (newAlpha >= 1)
			{
				newAlpha = 1;
				_gettingVisible = false;
			}
			_m.color = new Color (_m.color.r, _m.color.g, _m.color.b, newAlpha);
		}

		if (_gettingInvisible)
		{
			float newAlpha = _m.color.a - 0.05f;
			if (newAlpha <= 0)
			{
				newAlpha = 0;
				_gettingInvisible = false;
				Destroy(this.gameObject);
			}
			_m.color = new Color (_m.color.r, _m.color.g, _m.color.b, newAlpha);
		}
	}

	void OnDestroy () {
		// The material and mesh instances belong to this footprint alone, so they go with it.
		Destroy(_m);
		Destroy(GetComponent<MeshFilter>().mesh);
	}

	public void Delete()
	{
		_gettingInvisible = true;
		_gettingVisible = false;
	}
}
