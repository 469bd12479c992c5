using System.Linq;
using UnityEngine;
using Xunit;

public class FootprintTests : Scene
{
	[Fact]
	public void WaypointsAreLinkedInARingAndNamed()
	{
		Waypoint[] ring = Ring("wES", 0, 0);
		Run(1);

		Assert.Equal(new[] { "Waypoint 1", "Waypoint 2 (Eat)", "Waypoint 3 (Sleep)" }, ring.Select(w => w.name));
		Assert.Same(ring[1], ring[0].nextWaypoint);
		Assert.Same(ring[0], ring[2].nextWaypoint);
		Assert.Same(ring[2], ring[0].GetPreviousWaypoint());
	}

	[Fact]
	public void WalkingAndMonsterStepsStampFootprintsOnTheTerrain()
	{
		Ground();
		Footprints data = Make("FootprintData", 0, 0, 0).AddComponent<Footprints>();
		data.TerrainLayer = 1 << TerrainLayer;
		GameObject human = Human(0, 0);
		human.AddComponent<PlayerFootprints>();
		FootprintsMonster monster = Make("Spider", 10, 1, 0).AddComponent<FootprintsMonster>();
		monster.Footprints = data;
		monster.FootprintType = 1;
		Run(1);

		human.transform.position = new Vector3(0, 1, 1.5f);
		Run(1);
		Assert.Null(data.GetFootprints()[0]);

		human.transform.position = new Vector3(0, 1, 2.5f);
		Run(1);
		Footprint step = data.GetFootprints()[0];
		Assert.Equal(new Vector3(0, 1, 2.5f), step.Pos);
		Assert.Equal(new Vector3(0.1f, 0.02f, 2.9f), step.Vertices[0]);
		Assert.Equal(Vector3.up, step.Normals[3]);

		monster.gameObject.SendMessage("AddFootprint");
		Footprint spiderStep = data.GetFootprints()[1];
		Assert.Equal(new Vector3(9.5f, 0.02f, 0.4f), spiderStep.Vertices[0]);
		Assert.Equal(new Vector2(0.5f, 0f), spiderStep.Uvs[0]);
	}

	[Fact]
	public void FootprintsAlternateAndWrapAndUnknownTypesUseTypeZero()
	{
		Ground();
		Footprints data = Make("FootprintData", 0, 0, 0).AddComponent<Footprints>();
		data.TerrainLayer = 1 << TerrainLayer;
		data.MaxFootprints = 2;
		Run(1);

		data.AddFootprint(new Vector3(0, 1, 0), Vector3.forward, Vector3.right, 0);
		data.AddFootprint(new Vector3(5, 1, 0), Vector3.forward, Vector3.right, 7);
		data.AddFootprint(new Vector3(9, 1, 0), Vector3.forward, Vector3.right, 0);

		Footprint[] steps = data.GetFootprints();
		Assert.Equal(2, steps.Length);
		Assert.Equal(new Vector3(9, 1, 0), steps[0].Pos);
		Assert.Equal(9.1f, steps[0].Vertices[0].x, 4);
		Assert.Equal(4.5f, steps[1].Vertices[0].x, 4);
		Assert.Equal(new Vector2(0.5f, 0.5f), steps[1].Uvs[1]);
		Assert.Equal(new Vector2(1f, 0.5f), steps[1].Uvs[0]);
	}

	[Fact]
	public void RendererShowsMonsterFootprintsInTheAreaAndFadesThemInAndOut()
	{
		Ground();
		GameObject area = Make("FootprintArea", 0, 0, 0);
		area.transform.localScale = new Vector3(10, 10, 10);
		area.AddComponent<MeshRenderer>();
		area.AddComponent<FootPrintArea>();
		Footprints spider = Make("FootprintData_Spider", 0, 0, 0).AddComponent<Footprints>();
		spider.TerrainLayer = 1 << TerrainLayer;
		Make("FootprintData_Stonemonster", 0, 0, 0).AddComponent<Footprints>();
		GameObject prefab = Make("Footprint", 0, 0, 0, "Footprint");
		prefab.AddComponent<MeshFilter>();
		prefab.AddComponent<MeshRenderer>().sharedMaterial = new Material("footprint");
		prefab.AddComponent<FootprintVisibility>();
		prefab.SetActive(false);
		Make("FootprintRenderer", 0, 0, 0).AddComponent<FootprintRenderer>().FootprintPrefab = prefab;
		Run(1);

		spider.AddFootprint(new Vector3(1, 1, 1), Vector3.forward, Vector3.right, 1);
		spider.AddFootprint(new Vector3(40, 1, 40), Vector3.forward, Vector3.right, 1);
		spider.AddFootprint(new Vector3(4.95f, 1, 1), Vector3.forward, Vector3.right, 1);
		Run(1);
		GameObject[] shown = GameObject.FindGameObjectsWithTag("Footprint");
		Assert.Single(shown);
		Mesh mesh = shown[0].GetComponent<MeshFilter>().mesh;
		Material material = shown[0].renderer.material;
		Assert.Equal(spider.GetFootprints()[0].Vertices, mesh.vertices);
		Assert.Equal(new[] { 0, 1, 2, 2, 1, 3 }, mesh.triangles);
		Assert.Empty(prefab.GetComponent<MeshFilter>().mesh.vertices);

		Run(10);
		Assert.Equal(0.5f, shown[0].renderer.material.color.a, 3);
		Run(11);
		Assert.Equal(1f, shown[0].renderer.material.color.a);
		Assert.Single(GameObject.FindGameObjectsWithTag("Footprint"));

		area.transform.position = new Vector3(100, 0, 0);
		Run(10);
		Assert.Equal(0.5f, shown[0].renderer.material.color.a, 3);
		Run(12);
		Assert.False(shown[0]);
		Assert.False(material);
		Assert.False(mesh);
		Assert.Empty(GameObject.FindGameObjectsWithTag("Footprint"));
	}
}
