/*
 * Builds one test level from the game's components and then drives it in frames of 0.1 seconds.
 * Play and PlayUntil advance the frames, and between calls the script moves the player, sets
 * input, sends messages and prints state. Make, Box, Ring, OldMonster and Menu only create and
 * wire game objects. The static frame counter is shared by Play, Say and the per-frame callback.
 * The scripted steps depend on earlier positions, such as the player being parked high above the
 * level between scenes, so reordering them changes what each printout shows.
 */
using System;
using UnityEngine;
using Tobii.EyeX.Framework;

/// <summary>
/// Does the Unity player's part: builds one level from the game's scripts as the scene would,
/// then plays a scripted session frame by frame and prints the game's log and what its GUI shows.
/// </summary>
public static class Program
{
	/// <summary>
	/// Layer index of the terrain. Every mask below is built as 1 &lt;&lt; Terrain, which is 256,
	/// so it selects layer 8 alone.
	/// </summary>
	private const int Terrain = 8;
	/// <summary>
	/// Frames played so far across all Play calls. Say prints it and Play passes it to the
	/// per-frame callback.
	/// </summary>
	private static int frame;

	public static void Main()
	{
		// The centre is at y -1 and the box is 2 high, so the ground surface lies at y 0. The box
		// reaches from -500 to 500 in x and z.
		GameObject terrain = Make("Terrain", 0, -1, 0);
		terrain.layer = Terrain;
		Box(terrain, 1000, 2, 1000, false);

		// Waypoints are placed 4 apart in x, so "wEwS" gives x 0, 4, 8 and 12 at z 20. They are
		// plain, eat, plain and sleep.
		Waypoint[] ringA = Ring("Waypoints", 0, 20, "wEwS");
		Waypoint[] ringB = Ring("WaypointsB", 0, -40, "wEw");
		Waypoint[] ringC = Ring("WaypointsC", 300, 300, "ww");

		Footprints spiderPrints = Make("FootprintData_Spider", 0, 0, 0).AddComponent<Footprints>();
		Footprints stonePrints = Make("FootprintData_Stonemonster", 0, 0, 0).AddComponent<Footprints>();
		Footprints playerPrints = Make("FootprintData", 0, 0, 0).AddComponent<Footprints>();
		spiderPrints.TerrainLayer = stonePrints.TerrainLayer = playerPrints.TerrainLayer = 1 << Terrain;

		// The spider starts at (0, 1, 16) and first heads for ringA[0] at (0, 1, 20).
		MonsterOLD spider = OldMonster("SpiderMonster", "Spider", 0, 16, ringA[0], spiderPrints);
		GameObject spidey = Make("Spidey", 0, 1, 16, spider.transform);
		spidey.AddComponent<MeshRenderer>();
		spidey.AddComponent<Spidey>().enemyMaterials = new Material[] { new Material("spider"), new Material("spider_disguised") };
		// ringC[1] is at (304, 1, 300), 4 units east of where the stone monster starts.
		MonsterOLD stone = OldMonster("StoneMonster", "StoneMonster", 300, 300, ringC[1], stonePrints);

		// The monster at (0, 1, -44), its first waypoint at (0, 1, -40) and ringB's x 0 to 8 all
		// lie inside the story area's box further down. That box spans x -2 to 10 and z -46 to
		// -34.
		GameObject monsterObj = Make("Monster", 0, 1, -44, null, "Monster");
		Box(monsterObj, 1, 2, 1, false);
		monsterObj.AddComponent<MeshRenderer>().sharedMaterial = new Material("monster");
		monsterObj.AddComponent<NavMeshAgent>();
		monsterObj.AddComponent<Monster>().targetWaypoint = ringB[0];

		// The player starts at (-100, 1, -200), far from every monster and story area.
		GameObject player = Make("Player", -100, 1, -200, null, "HumanPlayer");
		Box(player, 1, 2, 1, false);
		player.AddComponent<Player>();
		player.AddComponent<PlayerFootprints>();
		// Make takes world coordinates, so this camera sits 2 units above the player. It is tagged
		// MainCamera, unlike the two menu cameras.
		GameObject eyes = Make("Main Camera", -100, 3, -200, player.transform, "MainCamera");
		eyes.AddComponent<Camera>();
		eyes.AddComponent<ViewBobbing>();
		GameObject area = Make("FootprintArea", -100, 1, -200, player.transform);
		// This box's renderer bounds come from localScale, which gives a 30 by 10 by 30 area
		// centred on the player.
		area.transform.localScale = new Vector3(30, 10, 30);
		area.AddComponent<MeshRenderer>();
		area.AddComponent<FootPrintArea>();

		GameObject prefab = Make("Footprint", 0, 0, 0, null, "Footprint");
		prefab.AddComponent<MeshFilter>();
		prefab.AddComponent<MeshRenderer>().sharedMaterial = new Material("footprint");
		prefab.AddComponent<FootprintVisibility>();
		prefab.SetActive(false);
		Make("FootprintRenderer", 0, 0, 0).AddComponent<FootprintRenderer>().FootprintPrefab = prefab;

		Menu("Main Menu", "Main Menu Camera");
		GameMenu gameMenu = Menu("Game Menu", "Game Menu Camera");

		GameObject heldItem = Make("Held Item", 0, 0, 0, null, "PickupStone");
		GameObject slot = Make("Item Slot", 0, 0, 0);
		GuiScript gui = slot.AddComponent<GuiScript>();
		gui.itemSlotTexture = new Texture2D(128, 128) { name = "item slot" };
		gui.stoneTexture = new Texture2D(64, 64) { name = "stone" };
		gui.itemSlotScale = 0.5f;
		gui.ItemSlot = heldItem;
		slot.AddComponent<EnableDisableSlot>();

		Make("DialogueManager", 0, 0, 0).AddComponent<DialogueManager>();
		// Minigames count as started from the first frame.
		Make("MinigameManager", 0, 0, 0).AddComponent<MinigameManager>().MinigamesStarted = true;
		GameObject dialogue = Make("Dialogue Trigger", -94, 1, -200);
		// The trigger covers x -95 to -93. The player's box is 1 wide and moves 0.2 per step, so
		// it first overlaps the trigger once its x passes -95.5, at the 23rd step.
		Box(dialogue, 2, 4, 2, true);
		dialogue.AddComponent<SetDialogue>().file = new TextAsset("Fresh tracks in the mud.\nSomething big passed here.");
		GameObject storyArea = Make("Story Area", 4, 1, -40);
		Box(storyArea, 12, 4, 12, true);
		StoryArea story = storyArea.AddComponent<StoryArea>();
		story.StartStorySequence = new TextAsset("Watch it closely.");
		story.EndStorySequence = new TextAsset("Now you know how it moves.");
		GameObject spiderArea = Make("Spider Story Area", 4, 1, 20);
		// The box spans x -1 to 9 and z 15 to 25. It holds the spider's start and ringA's first
		// three waypoints, but not the one at x 12.
		Box(spiderArea, 10, 4, 10, true);
		StoryAreaSpider spiderStory = spiderArea.AddComponent<StoryAreaSpider>();
		spiderStory.StartStorySequence = new TextAsset("The spider is eating. Trace what it eats.");
		spiderStory.EndStorySequence = new TextAsset("Well observed.");
		GameObject stoneArea = Make("Stone Monster Story Area", 40, 1, 40);
		Box(stoneArea, 10, 4, 10, true);
		stoneArea.AddComponent<StoryAreaStoneMonster>().StartStorySequence = new TextAsset("The stone monster looks around.");

		GameObject marker = Make("Gaze Marker", 0, 0, 0);
		marker.AddComponent<MoveToGazePoint>().LayerMask = 1 << Terrain;

		Say("The level loads");
		Play(1);
		Console.WriteLine("Main menu camera on: " + GameObject.Find("Main Menu Camera").GetComponent<Camera>().enabled + ", cursor locked: " + Screen.lockCursor);
		ShowGui();

		Say("The player walks 10 units east through a dialogue trigger; the monsters patrol, eat and sleep, and the spider's walk animation stamps footprints");
		Input.SetAxis("Vertical", 1);
		// After the first Play, frame is 1, so this run covers frames 2 to 51. The spider gets
		// AddFootprint on frames 5, 10 and so on up to 50, which is 10 times.
		Play(50, delegate
		{
			// 50 steps of 0.2 move the player 10 units, from x -100 to -90.
			player.transform.position += Vector3.right * 0.2f;
			if (frame % 5 == 0)
			{
				spider.gameObject.SendMessage("AddFootprint");
			}
		});
		// Only the non-null entries of the footprint array count as stamped prints.
		Console.WriteLine("Player footprints stamped: " + Array.FindAll(playerPrints.GetFootprints(), f => f != null).Length + ", camera height " + eyes.transform.localPosition.y);
		Input.SetAxis("Vertical", 0);
		ShowGui();

		Say("The player looks at the ground ahead");
		// Screen y 0 is the bottom edge. Camera.ScreenPointToRay therefore tilts the ray down by
		// tan 30°, about 0.58 per unit forward, so it meets the ground ahead of the camera.
		EyeXHost.GetInstance().Look(new Vector2(960, 0));
		Play(1);
		Console.WriteLine("Gaze marker at " + marker.transform.position);

		Say("Escape opens the game menu and the item slot is hidden; Escape again closes it");
		Input.Press(KeyCode.Escape);
		// The slot is hidden by sending it a message directly, in the same frame as the key press.
		slot.SendMessage("DisableSlot");
		Play(1);
		Console.WriteLine("Game menu visible: " + gameMenu.IsVisible + ", time scale " + Time.timeScale);
		ShowGui();
		Input.Press(KeyCode.Escape);
		slot.SendMessage("EnableSlot");
		Play(1);
		Console.WriteLine("Game menu visible: " + gameMenu.IsVisible + ", time scale " + Time.timeScale);

		Say("When the spider eats, the player stands behind it in the spider's story area");
		// This runs until the spider's current state is EatStateOLD, or for at most 600 frames.
		PlayUntil(() => spider.GetFSM().isInState(EatStateOLD.Instance));
		player.transform.position = new Vector3(-0.5f, 1, 20);
		Play(20);
		Console.WriteLine("Spider still eating: " + spider.GetFSM().isInState(EatStateOLD.Instance) + ", spider footprints shown: " + GameObject.FindGameObjectsWithTag("Footprint").Length);
		ShowGui();
		spiderStory.EndSequence();
		Play(1);
		Console.WriteLine("Spider eating minigame finished: " + MinigameManager.Instance.SpiderEatingFinished);
		ShowGui();

		Say("The player steps out in front of the spider");
		// Six units ahead is beyond both of the spider's ranges, beginnAttackRange 2 and
		// attackRange 3. The player therefore stands where LookAround's rays can reach but an
		// attack cannot start at once.
		player.transform.position = spider.transform.position + spider.transform.forward * 6;
		Play(30);
		Say("The player hides high up in a tree");
		// The player is now 499 units above the monsters. LookAround's rays rise at most 0.5 per
		// unit forward, so near the monsters they stay far below the player.
		player.transform.position = new Vector3(0, 500, 0);
		PlayUntil(() => spider.GetFSM().isInState(PatrolStateOLD.Instance));

		Say("The player walks into the new monster's story area");
		player.transform.position = new Vector3(4, 1, -36);
		Play(10);
		ShowGui();
		player.transform.position = new Vector3(0, 500, 0);
		Play(10);

		Say("The player throws a stone next to the stone monster");
		// While the thrown stone lies on the ground, the held item loses its PickupStone tag. It
		// gets the tag back once the stone is picked up.
		heldItem.tag = "Untagged";
		// The stone lands 2.5 units from the stone monster along z. The next PlayUntil waits until
		// the monster is within beginnAttackRange, 2 units, of it.
		GameObject thrown = Make("Stone", stone.transform.position.x, 0.1f, stone.transform.position.z + 2.5f, null, "PickupStone");
		Box(thrown, 0.3f, 0.3f, 0.3f, false);
		thrown.AddComponent<PickupItem>();
		PlayUntil(() => stone.InBeginnAttackRange(thrown.transform.position));
		Say("The player picks the stone up again");
		thrown.SetActive(false);
		heldItem.tag = "PickupStone";
		PlayUntil(() => stone.GetFSM().isInState(PatrolStateOLD.Instance));
		ShowGui();
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are world coordinates even for a child.
	/// </summary>
	private static GameObject Make(string name, float x, float y, float z, Transform parent = null, string tag = "Untagged")
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// Trigger boxes never stop rays in this program's Physics.Raycast. They only act as overlap
	/// areas.
	/// </summary>
	private static Collider Box(GameObject g, float x, float y, float z, bool trigger)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	private static Waypoint[] Ring(string name, float x, float z, string kinds)
	{
		GameObject ring = Make(name, 0, 0, 0);
		ring.AddComponent<OrderWaypoints>();
		Waypoint[] points = new Waypoint[kinds.Length];
		for (int i = 0; i < kinds.Length; i++)
		{
			GameObject point = Make("wp", x + 4 * i, 1, z, ring.transform);
			// 'E' makes an eat waypoint and 'S' a sleep waypoint. Any other character makes a
			// plain waypoint.
			points[i] = kinds[i] == 'E' ? point.AddComponent<WaypointEat>() : kinds[i] == 'S' ? point.AddComponent<WaypointSleep>() : point.AddComponent<Waypoint>();
		}
		return points;
	}

	private static MonsterOLD OldMonster(string name, string tag, float x, float z, Waypoint target, Footprints prints)
	{
		GameObject g = Make(name, x, 1, z, null, tag);
		Box(g, 1, 2, 1, false);
		g.AddComponent<NavMeshAgent>();
		g.AddComponent<Animator>();
		g.AddComponent<FootprintsMonster>().Footprints = prints;
		MonsterOLD monster = g.AddComponent<MonsterOLD>();
		monster.targetWaypoint = target;
		// This is the same terrain mask as the footprints use.
		monster.terrainLayerForYFix = 1 << Terrain;
		GameObject ears = Make("Listening", x, 1, z, g.transform);
		// MonsterOLD.Start finds this trigger box of 6 by 4 by 6 through GetComponentInChildren.
		// It must therefore stay a child of the monster.
		Box(ears, 6, 4, 6, true);
		ears.AddComponent<Listening>();
		return monster;
	}

	private static GameMenu Menu(string name, string cameraName)
	{
		GameObject menu = Make(name, 0, 0, 0);
		Make(cameraName, 0, 0, 0, menu.transform).AddComponent<Camera>();
		return menu.AddComponent<GameMenu>();
	}

	/// <summary>
	/// The counter is raised before the callback, so the callback sees the number of the frame
	/// about to run. Each Engine.Frame advances 0.1 seconds.
	/// </summary>
	private static void Play(int frames, Action<int> eachFrame = null)
	{
		for (int i = 0; i < frames; i++)
		{
			frame++;
			if (eachFrame != null)
			{
				eachFrame(frame);
			}
			Engine.Frame(0.1f);
		}
	}

	private static void PlayUntil(Func<bool> done)
	{
		// done is checked before each frame. After 600 frames, 60 seconds of game time, the loop
		// gives up even if done is still false, and the script carries on.
		for (int i = 0; i < 600 && !done(); i++)
		{
			Play(1);
		}
	}

	private static void Say(string what)
	{
		Console.WriteLine();
		Console.WriteLine("-- frame " + frame + ": " + what);
	}

	private static void ShowGui()
	{
		// Each drawing prints as a named texture, or as a label's text when no texture is set.
		foreach (GUI.Drawing d in GUI.Drawn)
		{
			Console.WriteLine("   GUI draws " + (d.texture != null ? "texture '" + d.texture.name + "'" : "label \"" + d.text + "\"") + " at (" + d.rect.x + ", " + d.rect.y + ") size " + d.rect.width + " x " + d.rect.height);
		}
	}
}
