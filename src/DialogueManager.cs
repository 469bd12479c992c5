using UnityEngine;

/// <summary>
/// Shows the lines of a dialogue file one after another at the bottom of the screen, each for
/// SecondsPerLine seconds.
/// </summary>
public class DialogueManager : MonoBehaviour
{
	public static DialogueManager Instance;

	public float SecondsPerLine = 3f;

	private string[] _lines = new string[0];
	private int _currentLine;
	private float _timer;

	void Awake ()
	{
		Instance = this;
	}

	public void BeginDialogue(TextAsset file)
	{
		_lines = file.text.Split(new char[] { '\r', '\n' }, System.StringSplitOptions.RemoveEmptyEntries);
		_currentLine = 0;
		_timer = 0f;
	}

	void Update ()
	{
		if (_currentLine < _lines.Length)
		{
			_timer += Time.deltaTime;
			if (_timer > SecondsPerLine)
			{
				_timer = 0f;
				_currentLine++;
			}
		}
	}

	void OnGUI ()
	{
		if (_currentLine < _lines.Length)
		{
			GUI.Label(new Rect(0, Screen.height - 100, Screen.width, 100), _lines[_currentLine]);
		}
	}
}
