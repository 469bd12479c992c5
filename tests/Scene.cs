using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds a small scene on a cleared engine, the way a Unity scene joins the scripts.
/// </summary>
public abstract class Scene
{
	protected const int TerrainLayer = 8;

	protected Scene()
	{
		Engine.Clear();
	}

	protected static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	protected static Collider Box(GameObject g, float x, float y, float z, bool trigger = false)
	{
		Collider c = g.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	protected static void Run(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame(0.1f);
		}
	}

	protected static bool RunUntil(Func<bool> done, int maxFrames = 1000)
	{
		for (int i = 0; i < maxFrames && !done(); i++)
		{
			Engine.Frame(0.1f);
		}
		return done();
	}

	/// <summary>
	/// Terrain on its own layer, its surface at y 0 and its transform at y -1.
	/// </summary>
	protected static GameObject Ground()
	{
		GameObject ground = Make("Terrain", 0, -1, 0);
		ground.layer = TerrainLayer;
		Box(ground, 1000, 2, 1000);
		return ground;
	}

	/// <summary>
	/// Waypoints under OrderWaypoints, 4 apart along x at height 1: w plain, E eat, S sleep.
	/// </summary>
	protected static Waypoint[] Ring(string kinds, float x, float z)
	{
		GameObject ring = Make("Waypoints", 0, 0, 0);
		ring.AddComponent<OrderWaypoints>();
		return kinds.Select((kind, i) =>
		{
			GameObject point = Make("wp", x + 4 * i, 1, z, "Untagged", ring.transform);
			return kind == 'E' ? point.AddComponent<WaypointEat>() : kind == 'S' ? point.AddComponent<WaypointSleep>() : point.AddComponent<Waypoint>();
		}).ToArray();
	}

	protected static GameObject Human(float x, float z, Player.State movement = Player.State.Walking)
	{
		GameObject human = Make("Player", x, 1, z, "HumanPlayer");
		Box(human, 1, 2, 1);
		human.AddComponent<Player>().movement = movement;
		return human;
	}

	protected static Monster NewMonster(float x, float z, Waypoint target)
	{
		GameObject g = Make("Monster", x, 1, z, "Monster");
		Box(g, 1, 2, 1);
		g.AddComponent<NavMeshAgent>();
		g.AddComponent<MeshRenderer>().sharedMaterial = new Material("monster");
		Monster monster = g.AddComponent<Monster>();
		monster.targetWaypoint = target;
		return monster;
	}

	/// <summary>
	/// A spider or stone monster with its agent, animator and Listening trigger child; it faces +z.
	/// </summary>
	protected static MonsterOLD OldMonster(float x, float z, Waypoint target, string name = "SpiderMonster", string tag = "Spider")
	{
		GameObject g = Make(name, x, 1, z, tag);
		Box(g, 1, 2, 1);
		g.AddComponent<NavMeshAgent>();
		g.AddComponent<Animator>();
		MonsterOLD monster = g.AddComponent<MonsterOLD>();
		monster.targetWaypoint = target;
		monster.terrainLayerForYFix = 1 << TerrainLayer;
		GameObject ears = Make("Listening", x, 1, z, "Untagged", g.transform);
		Box(ears, 6, 4, 6, true);
		ears.AddComponent<Listening>();
		return monster;
	}

	protected static DialogueManager Dialogue()
	{
		return Make("DialogueManager", 0, 0, 0).AddComponent<DialogueManager>();
	}

	protected static MinigameManager Minigames(bool started)
	{
		MinigameManager games = Make("MinigameManager", 0, 0, 0).AddComponent<MinigameManager>();
		games.MinigamesStarted = started;
		return games;
	}

	/// <summary>
	/// The dialogue line the last OnGUI pass showed, or null.
	/// </summary>
	protected static string Label()
	{
		return GUI.Drawn.Where(d => d.text != null).Select(d => d.text).FirstOrDefault();
	}
}
