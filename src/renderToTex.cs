using UnityEngine;

public class renderToTex : MonoBehaviour {

	public static RenderTexture renderedTexture;

	// Made in Awake, so it is there for renderObj's Start.
	void Awake () {
		renderedTexture = new RenderTexture(Screen.width, Screen.height, 24);
		GetComponent<Camera>().targetTexture = renderedTexture;
	}

}
