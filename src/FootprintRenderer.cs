using UnityEngine;
using System.Linq;

/// <summary>
/// Each frame this fades out footprint objects that left FootprintArea and spawns meshes for stored
/// footprints inside it.
/// </summary>
public class FootprintRenderer : MonoBehaviour
{
	private Renderer _visibleArea;
	private Footprints _footprintDataStone;
	private Footprints _footprintDataSpider;
	private GameObject[] _curFootprints;

	public GameObject FootprintPrefab;
	
	void Awake () {
		_visibleArea = GameObject.Find("FootprintArea").GetComponent<Renderer>();
		_footprintDataStone = GameObject.Find("FootprintData_Stonemonster").GetComponent<Footprints>();
		_footprintDataSpider = GameObject.Find("FootprintData_Spider").GetComponent<Footprints>();
		_curFootprints = GameObject.FindGameObjectsWithTag("Footprint");
	}
	
	void Update ()
	{
		// Fetched again every frame because footprint objects are created here and destroyed by
		// FootprintVisibility.
		_curFootprints = GameObject.FindGameObjectsWithTag("Footprint");

		// Check all drawn footprints and delete them if they are not longer in bounds
		CheckCurFootprints();

        // Compute the footprints this renderer should draw
        DetermineFootprintsInBounds();
    }

	private void CheckCurFootprints()
	{
		for (int i = 0; i < _curFootprints.Length; i++)
		{
			Mesh m = _curFootprints[i].GetComponent<MeshFilter>().mesh;
			if (_curFootprints[i] != null)
			{
				// Only the first vertex is tested, so a footprint stays until that corner leaves
				// the area.
				if (!_visibleArea.bounds.Contains(m.vertices[0]))
				{
					// clean up to save resources
					_curFootprints[i].GetComponent<FootprintVisibility>().Delete();
				}
			}
		}
	}

	private void DetermineFootprintsInBounds()
	{
		// Merge arrays of the 2 monsters
		Footprint[] allFootprintsSpider = _footprintDataSpider.GetFootprints();
		Footprint[] allFootprintsStone = _footprintDataStone.GetFootprints();
		
		// Both arrays are fixed-size rings, so unfilled slots come through as null.
		Footprint[] allFootprints = allFootprintsStone.Concat(allFootprintsSpider).ToArray();

        // Index buffer used for all footprints. Right now it's always 6 indexes, so we can just stay with this index buffer.
        int[] allFootprintsIndexBuffer = new int[6];
		
		// Loop through all footprints in the memory
		foreach (Footprint f in allFootprints)
		{
			// Ring slots stay null until that many footprints have been stamped.
			if (f != null)
			{
				// Only render footprints which are in the render area, tested on the first vertex as in
				// CheckCurFootprints, so a footprint is not spawned only to be faded out again.
				if (_visibleArea.bounds.Contains(f.Vertices[0]))
				{
					// Check if this footprint was rendered before
					bool footprintAlreadyRendered = false;
					foreach (GameObject currentFootprint in _curFootprints)
					{
						Mesh currentFootprintMesh = currentFootprint.GetComponent<MeshFilter>().mesh;
						// Footprint carries no id, so a spawned object is matched by its first
						// three vertices. One that is still fading out counts as rendered and is
						// not spawned again until it is destroyed.
						if (f.Vertices[0] == currentFootprintMesh.vertices[0] && f.Vertices[1] == currentFootprintMesh.vertices[1] && f.Vertices[2] == currentFootprintMesh.vertices[2])
						{
							footprintAlreadyRendered = true;
							break;
						}
					}

					if (footprintAlreadyRendered == false)
					{
						// Instantiate the footprint
						GameObject footprintObj = (GameObject)GameObject.Instantiate(FootprintPrefab, new Vector3(), new Quaternion());
						
						// Get the mesh
						Mesh mesh = footprintObj.GetComponent<MeshFilter>().mesh;
						mesh.name = "Footprint_Mesh";
						
						// Footprints.AddFootprint always builds exactly 6 indices, the two
						// triangles of one quad.
						for (int j = 0; j < 6; ++j)
						{
							allFootprintsIndexBuffer[j] = f.Triangles[j];
						}

						// Add vertices, normals and uv's to the new footprint
						mesh.vertices = f.Vertices;
						// Vertices go in before triangles because Unity rejects indices beyond the
						// current vertex count.
						mesh.normals = f.Normals;
						
						// Assign triangles
						mesh.triangles = allFootprintsIndexBuffer;

						// Four uvs, matching the four vertices.
						mesh.uv = f.Uvs;
					}
				}
			}
		}
	}
}
