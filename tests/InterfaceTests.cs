using System.Linq;
using Tobii.EyeX.Framework;
using UnityEngine;
using Xunit;

public class InterfaceTests : Scene
{
	private static GameMenu Menu(string cameraName)
	{
		GameObject menu = Make("Menu", 0, 0, 0);
		// The child camera's name decides whether this menu is the main menu or the game menu.
		Make(cameraName, 0, 0, 0, "Untagged", menu.transform).AddComponent<Camera>();
		return menu.AddComponent<GameMenu>();
	}

	[Fact]
	public void MainMenuShowsAtStartAndEscapeOpensAndClosesTheGameMenu()
	{
		GameMenu main = Menu("Main Menu Camera");
		GameMenu game = Menu("Game Menu Camera");
		Run(1);
		Assert.True(main.IsVisible);
		Assert.False(game.IsVisible);
		Assert.True(Screen.lockCursor);

		Input.Press(KeyCode.Escape);
		Run(1);
		Assert.True(game.GetComponentInChildren<Camera>().enabled);
		// A time scale of 0 pauses the game while the game menu is open.
		Assert.Equal(0f, Time.timeScale);

		Input.Press(KeyCode.Escape);
		Run(1);
		Assert.False(game.IsVisible);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(main.IsVisible);
	}

	[Fact]
	public void ItemSlotIsDrawnWithTheStoneAndCanBeDisabled()
	{
		GameObject held = Make("Held Item", 0, 0, 0, "PickupStone");
		GameObject slot = Make("Item Slot", 0, 0, 0);
		GuiScript gui = slot.AddComponent<GuiScript>();
		gui.itemSlotTexture = new Texture2D(128, 128);
		gui.stoneTexture = new Texture2D(64, 64);
		gui.itemSlotScale = 0.5f;
		gui.ItemSlot = held;
		slot.AddComponent<EnableDisableSlot>();
		Run(1);

		Assert.Equal(new Texture[] { gui.itemSlotTexture, gui.stoneTexture }, GUI.Drawn.Select(d => d.texture));
		// Sizes are the texture size times itemSlotScale 0.5: 128 gives 64 and 64 gives 32. The
		// slot is centred on a 1920-wide screen: 960 - 32 = 928.
		Assert.Equal(new Rect(928, 966, 64, 64), GUI.Drawn[0].rect);
		Assert.Equal(new Rect(944, 998, 32, 32), GUI.Drawn[1].rect);

		held.tag = "Untagged";
		Run(1);
		// The stone is drawn only while the held item is tagged PickupStone.
		Assert.Single(GUI.Drawn);
		slot.SendMessage("DisableSlot");
		Run(1);
		Assert.Empty(GUI.Drawn);
		slot.SendMessage("EnableSlot");
		Run(1);
		Assert.Single(GUI.Drawn);
	}

	[Fact]
	public void DialogueTriggerPlaysItsLinesOnce()
	{
		Dialogue().SecondsPerLine = 1;
		GameObject trigger = Make("Trigger", 5, 1, 0);
		Box(trigger, 2, 4, 2, true);
		// Both \r\n and \n split lines, and the trailing newline adds no empty line.
		trigger.AddComponent<SetDialogue>().file = new TextAsset("First\r\nSecond\n");
		GameObject human = Human(0, 0);
		Run(1);
		Assert.Null(Label());

		human.transform.position = new Vector3(5, 1, 0);
		Run(1);
		Assert.Equal("First", Label());
		// The trigger destroys itself after firing, which is why re-entering below shows nothing.
		Assert.False(trigger);
		// 12 frames is just over one second per line.
		Run(12);
		Assert.Equal("Second", Label());
		Run(12);
		Assert.Null(Label());

		human.transform.position = new Vector3(0, 1, 0);
		Run(1);
		human.transform.position = new Vector3(5, 1, 0);
		Run(1);
		Assert.Null(Label());
	}

	[Fact]
	public void GazeMarkerMovesWhereTheGazeMeetsItsLayer()
	{
		Ground();
		Make("Camera", 0, 3, 0, "MainCamera").AddComponent<Camera>();
		// The post stands in the gaze path but is not on the terrain layer, so the gaze passes
		// through it.
		Box(Make("Post", 0, 1, 3), 1, 6, 1);
		MoveToGazePoint marker = Make("Marker", 0, 0, 0).AddComponent<MoveToGazePoint>();
		marker.LayerMask = 1 << TerrainLayer;
		Run(1);

		EyeXHost.GetInstance().Look(new Vector2(960, 0));
		Run(1);
		Assert.Equal(0f, marker.transform.position.y, 4);
		// The bottom-centre gaze ray leaves the camera 30° below horizontal at height 3 and meets
		// the ground at 3 / tan 30° ≈ 5.196.
		Assert.Equal(3 * Mathf.Sin(Mathf.PI / 3) / Mathf.Sin(Mathf.PI / 6), marker.transform.position.z, 3);
	}
}
