/*
 * Builds footprint quads that follow the terrain and stores them in a fixed-size ring buffer,
 * which GetFootprints returns without copying. AddFootprint shifts each print sideways,
 * alternating left and right. It drops the four corners onto TerrainLayer with raycasts and picks
 * one atlas quarter by footprint type. Awake must create the buffer before any call, and slots
 * that were never filled stay null.
 */
using UnityEngine;

public class Footprints : MonoBehaviour
{
	public LayerMask TerrainLayer;
	public int MaxFootprints = 256;
	public Vector2 FootprintSize = new Vector2(0.40f, 0.80f);
	public float FootprintSpacing = 0.3f;
	public float GroundOffset = 0.02f;
	
	private int _footprintCount;
	private bool _isLeft;
	private Footprint[] _footprints;
	
	void Awake ()
	{
		_footprints = new Footprint[MaxFootprints];
	}
	
	public Footprint[] GetFootprints()
	{
		return _footprints;
	}
	
	public void AddFootprint(Vector3 pos, Vector3 fwd, Vector3 rht, int footprintType)
	{
		Vector3[] vertices = new Vector3[4];
		Vector3[] normals = new Vector3[4];
		Vector2[] uvs = new Vector2[4];
		int[] indexBuffer = new int[6];

        // Offset for left/right is constant
        float footprintOffset = FootprintSpacing;
		// _isLeft is read here before the UV step toggles it, so the sideways offset and the
		// mirrored UVs always refer to the same foot.
		if (_isLeft)
			footprintOffset = -FootprintSpacing;
		
		// Construct quad corner points
		Vector3[] corners = new Vector3[4];
		corners[0] = pos + (rht * footprintOffset) + ( fwd * FootprintSize.y * 0.5f) + (-rht * FootprintSize.x * 0.5f);
		corners[1] = pos + (rht * footprintOffset) + ( fwd * FootprintSize.y * 0.5f) + ( rht * FootprintSize.x * 0.5f);
		corners[2] = pos + (rht * footprintOffset) + (-fwd * FootprintSize.y * 0.5f) + (-rht * FootprintSize.x * 0.5f);
		corners[3] = pos + (rht * footprintOffset) + (-fwd * FootprintSize.y * 0.5f) + ( rht * FootprintSize.x * 0.5f);
		
		// Find terrain normals & positions
		for (int i = 0; i < 4; i++)
		{
			Vector3 worldPos = corners[i];
			// The ray starts at y = 1000 and reaches 2000 units down, so it finds terrain between
			// y = 1000 and -1000. On a miss, that vertex and its normal stay at zero.
			worldPos.y = 1000.0f;
			RaycastHit hit;
			if (Physics.Raycast(worldPos, -Vector3.up, out hit, 2000, TerrainLayer))
			{
				vertices[i] = hit.point + hit.normal * GroundOffset;
				normals[i] = hit.normal;
			}
		}

		// Select footprint shape
		Vector2 footprintTexOffset;
		// Each case selects one quarter of a 2x2 texture atlas, and unknown types get the same
		// quarter as type 0.
		switch (footprintType)
		{
		case 0:
			footprintTexOffset = new Vector2(0.5f, 0.5f);
			break;
		case 1:
			footprintTexOffset = new Vector2(0.0f, 0.0f);
			break;
		case 2:
			footprintTexOffset = new Vector2(0.0f, 0.5f);
			break;
		case 3:
			footprintTexOffset = new Vector2(0.5f, 0.0f);
			break;
        default:
            footprintTexOffset = new Vector2(0.5f, 0.5f);
            break;
		}
		
		// Assign UVs
		if (_isLeft)
		{
			// Left prints swap the UV x values to mirror the texture. For type 0, a right print
			// maps (0.5,0.5),(1,0.5),(0.5,0),(1,0), and a left print uses the same corners with x
			// swapped.
			uvs[0] = new Vector2(footprintTexOffset.x + 0.5f, footprintTexOffset.y);
			uvs[1] = new Vector2(footprintTexOffset.x, footprintTexOffset.y);
			uvs[2] = new Vector2(footprintTexOffset.x + 0.5f, footprintTexOffset.y - 0.5f);
			uvs[3] = new Vector2(footprintTexOffset.x, footprintTexOffset.y - 0.5f);

			_isLeft = false;
		}
		else
		{
			uvs[0] = new Vector2(footprintTexOffset.x, footprintTexOffset.y);
			uvs[1] = new Vector2(footprintTexOffset.x + 0.5f, footprintTexOffset.y);
			uvs[2] = new Vector2(footprintTexOffset.x, footprintTexOffset.y - 0.5f);
			uvs[3] = new Vector2(footprintTexOffset.x + 0.5f, footprintTexOffset.y - 0.5f);
			
			_isLeft = true;
		}
				
		// Build two triangles
		indexBuffer[0] = 0;
		// Triangles 0-1-2 and 2-1-3 share the 1-2 diagonal, so together they cover the quad.
		indexBuffer[1] = 1;
		indexBuffer[2] = 2;
		indexBuffer[3] = 2;
		indexBuffer[4] = 1;
		indexBuffer[5] = 3;
		
		// Add to list of footprints
		_footprints[_footprintCount] = new Footprint(pos, vertices, normals, indexBuffer, uvs);
		
		_footprintCount++;
		// With 256 slots, the 257th call overwrites slot 0, which is the oldest print.
		if (_footprintCount >= MaxFootprints)
			_footprintCount = 0;
	}	
}
