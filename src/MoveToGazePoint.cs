/*
 * Moves this object each frame to the point where the ray through the eye tracker's latest gaze
 * point hits LayerMask. The gaze provider is fetched in Awake, then started and stopped with
 * OnEnable and OnDisable.
 */
using UnityEngine;

using Tobii.EyeX.Framework;

public class MoveToGazePoint : MonoBehaviour
{
	private EyeXHost _eyeXHost;
	private IEyeXDataProvider<EyeXGazePoint> _gazePointProvider;

	private EyeXGazePoint gazePoint;

	public LayerMask LayerMask;

	void Awake ()
	{
		_eyeXHost = EyeXHost.GetInstance();
		_gazePointProvider = _eyeXHost.GetGazePointDataProvider(GazePointDataMode.LightlyFiltered);
	}

	// Use this for initialization
	void Start ()
	{
	}

	void OnEnable()
	{
		_gazePointProvider.Start();
	}

	void OnDisable()
	{
		_gazePointProvider.Stop ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		this.gazePoint = _gazePointProvider.Last;

		// A NaN coordinate means there is no usable gaze sample. In that case, as on a raycast
		// miss within 500 units, the object stays where it is.
		if(!double.IsNaN(this.gazePoint.Screen.x)){
			if(!double.IsNaN(this.gazePoint.Screen.y)){
				Vector3 screenLocation = new Vector3(this.gazePoint.Screen.x, this.gazePoint.Screen.y, 0.0f);
				Ray ray = Camera.main.ScreenPointToRay (screenLocation);
				Debug.DrawRay (ray.origin, ray.direction * 500, Color.red);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit, 500, LayerMask))
					transform.position = hit.point;
			}
		}
	}
}
