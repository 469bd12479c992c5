using UnityEngine;

public class SetDialogue : MonoBehaviour {

	public TextAsset file;
	
	/// <summary>
	/// Starts this text asset's dialogue when a "HumanPlayer"-tagged collider enters, then removes
	/// itself.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "HumanPlayer")
		{
			DialogueManager.Instance.BeginDialogue(file);
			Destroy(gameObject);
		}
	}
}
