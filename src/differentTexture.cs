using UnityEngine;

public class differentTexture : MonoBehaviour {

	public Texture2D tex; 

	// Use this for initialization
	void Start () {

		// Unity appends " (Instance)" to the name of the per-renderer material copy, so these
		// names match that copy.
		switch(renderer.material.name) 
		{
		case "outline (Instance)":
			renderer.material.SetTexture("_MainTex", tex);
			break;
		case "texMapping (Instance)":
			renderer.material.SetTexture("_PlanarTex", tex);
			break;
		default:
			break;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}



}
