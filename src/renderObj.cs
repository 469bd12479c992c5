using UnityEngine;

public class renderObj : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Reads a static texture from renderToTex, which must already be set before this Start
		// runs.
		renderer.material.mainTexture = renderToTex.renderedTexture;
	}

}
