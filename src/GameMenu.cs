using UnityEngine;

/// <summary>
/// The same script serves the main menu and the in-game menu, told apart by the child camera's
/// name.
/// </summary>
public class GameMenu: MonoBehaviour
{
    private bool _isVisible = false;
    private Camera _gameMenuCamera;

	private bool gameMenuOpen = false;

    public bool IsVisible
    {
        get
        {
            return this._isVisible;
        }
        set
        {
            this._isVisible = value;
            // Visibility is just whether the menu camera is enabled.
            this._gameMenuCamera.enabled = this._isVisible;
        }
    }

    public void Start()
    {
        Screen.lockCursor = true;
        this._gameMenuCamera = this.gameObject.GetComponentInChildren<Camera>();

        this._gameMenuCamera.enabled = false;

        // Main Menu has to be visible on Start
        if (this._gameMenuCamera.name == "Main Menu Camera")
            this.IsVisible = !this.IsVisible;
    }

    public void Update()
    {
		// if Game Menu not opened and ESC is pressed
		// -> Open Game Menu
		if (Input.GetKeyDown(KeyCode.Escape) && this._gameMenuCamera.name == "Game Menu Camera" && !gameMenuOpen)
        {
			// Only the "Game Menu Camera" instance can set gameMenuOpen.
			gameMenuOpen = true;
            this.IsVisible = !this.IsVisible;
			// A time scale of 0 freezes physics and scaled time while the menu is shown. Update
			// keeps running, so Escape still works.
			Time.timeScale = 0;
        }
        // If Game Menu opened and ESC is pressed
        // -> Close Game Menu
		else if(gameMenuOpen && Input.GetKeyDown(KeyCode.Escape))
        {
			// The else keeps one Escape press from both opening and closing in the same frame.
			gameMenuOpen = false;
            this.IsVisible = !this.IsVisible;
			Time.timeScale = 1;
        }
    }
}
