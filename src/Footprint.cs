/*
 * Holds one footprint quad: its position, four vertices and normals, six triangle indices and four
 * UVs, keeping references to the arrays it is given.
 */
using UnityEngine;

public class Footprint
{
	public Vector3 Pos { get; set; }
	public Vector3[] Vertices { get; set; }
	public Vector3[] Normals { get; set; }
	public int[] Triangles { get; set; }
	public Vector2[] Uvs { get; set; }

	public Footprint(Vector3 pos, Vector3[] vertices, Vector3[] normals, int[] triangles, Vector2[] uvs)
	{
		this.Pos = pos;
		this.Vertices = vertices;
		this.Normals = normals;
		this.Triangles = triangles;
		this.Uvs = uvs;
	}
}
