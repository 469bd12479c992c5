// Plain stand-in for the Unity engine: assets and built-in components. No rendering; agents walk
// straight lines and physics is box overlaps and ray casts against collider boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class RenderTexture : Texture
	{
		public int depth;

		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
			this.depth = depth;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	public class Material : Object
	{
		private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Color color = Color.white;

		public Material(string name)
		{
			this.name = name;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			textures = new Dictionary<string, Texture>(source.textures);
			floats = new Dictionary<string, float>(source.floats);
		}

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			textures.TryGetValue(propertyName, out t);
			return t;
		}

		public float GetFloat(string propertyName)
		{
			float f;
			floats.TryGetValue(propertyName, out f);
			return f;
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector3[] normals = new Vector3[0];
		public int[] triangles = new int[0];
		public Vector2[] uv = new Vector2[0];
	}

	public class MeshFilter : Component
	{
		private Mesh _mesh;

		public Mesh mesh
		{
			get { return _mesh ?? (_mesh = new Mesh()); }
			set { _mesh = value; }
		}

		internal override Component Copy()
		{
			MeshFilter copy = (MeshFilter)base.Copy();
			copy._mesh = new Mesh { name = mesh.name, vertices = mesh.vertices, normals = mesh.normals, triangles = mesh.triangles, uv = mesh.uv };
			return copy;
		}
	}

	public class Renderer : Behaviour
	{
		private Material _shared, _own;

		public Material sharedMaterial
		{
			get { return _own ?? _shared; }
			set { _shared = value; _own = null; }
		}

		/// <summary>
		/// The first read makes this renderer's own copy of the shared material.
		/// </summary>
		public Material material
		{
			get
			{
				if (_own == null && _shared != null)
				{
					_own = new Material(_shared);
					_own.name = _shared.name + " (Instance)";
				}
				return _own;
			}
			set { _own = value; }
		}

		/// <summary>
		/// This box is the transform's localScale around its position, with no mesh involved. Unity
		/// computes renderer bounds from the mesh's world bounds.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

		internal override Component Copy()
		{
			Renderer copy = (Renderer)base.Copy();
			copy._own = _own == null ? null : new Material(_own);
			return copy;
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] _positions = new Vector3[2];
		public float startWidth, endWidth;

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetPosition(int index, Vector3 position) { _positions[index] = position; }
		public Vector3 GetPosition(int index) { return _positions[index]; }

		internal override Component Copy()
		{
			LineRenderer copy = (LineRenderer)base.Copy();
			copy._positions = (Vector3[])_positions.Clone();
			return copy;
		}
	}

	public class Camera : Behaviour
	{
		public RenderTexture targetTexture;

		/// <summary>
		/// The first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").SelectMany(o => o.components.OfType<Camera>()).FirstOrDefault(c => c.enabled); }
		}

		/// <summary>
		/// A pinhole with a 60-degree vertical field of view through forward, right and up.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			float tan = (float)Math.Tan(Math.PI / 6);
			float sx = (position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float sy = (position.y / Screen.height * 2 - 1) * tan;
			return new Ray(transform.position, transform.forward + transform.right * sx + transform.up * sy);
		}
	}

	public class Animator : Behaviour
	{
		private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name)
		{
			bool value;
			bools.TryGetValue(name, out value);
			return value;
		}
	}

	public class NavMeshAgent : Behaviour
	{
		private Vector3 _destination;
		private bool _moving;

		public float speed = 3.5f;

		public void SetDestination(Vector3 target)
		{
			_destination = target;
			_moving = true;
		}

		public void Stop()
		{
			_moving = false;
		}

		/// <summary>
		/// Walks straight towards the destination, facing the way it goes, and stops on arrival.
		/// </summary>
		internal void Move()
		{
			if (!_moving)
			{
				return;
			}
			// The agent walks a straight line at constant speed, with no path search or
			// acceleration. Unity's NavMeshAgent follows a path over the baked NavMesh.
			Vector3 way = _destination - transform.position;
			Vector3 flat = new Vector3(way.x, 0, way.z);
			if (flat.sqrMagnitude > 0)
			{
				transform.forward = flat;
			}
			float step = speed * Time.deltaTime;
			if (way.magnitude <= step)
			{
				transform.position = _destination;
				_moving = false;
			}
			else
			{
				transform.position += way.normalized * step;
			}
		}
	}

	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;
		public bool enabled = true;

		/// <summary>
		/// The box is axis-aligned and sized by size alone, ignoring rotation and scale. A Unity
		/// BoxCollider turns and scales with its transform.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, size); } }
	}

	public class Collision
	{
		public Collision(Collider collider)
		{
			this.collider = collider;
		}

		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>
		/// The nearest box of an enabled, solid collider on a layer in the mask; a box the ray starts
		/// in is skipped.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = -1)
		{
			hitInfo = new RaycastHit();
			hitInfo.distance = float.PositiveInfinity;
			Vector3 d = direction.normalized;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && (layerMask & 1 << o.layer) != 0))
			{
				// Trigger colliders are never hit here. Unity's ray casts hit them by default
				// unless queriesHitTriggers is off.
				foreach (Collider c in o.components.OfType<Collider>().Where(c => c.enabled && !c.isTrigger))
				{
					Bounds b = c.bounds;
					if (b.Contains(origin))
					{
						continue;
					}
					float near = float.NegativeInfinity, far = float.PositiveInfinity;
					int axis = 0;
					for (int i = 0; i < 3; i++)
					{
						if (Math.Abs(d[i]) < 1e-7f)
						{
							if (origin[i] < b.min[i] || origin[i] > b.max[i])
							{
								far = -1;
							}
							continue;
						}
						float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
						if (Math.Min(t1, t2) > near)
						{
							near = Math.Min(t1, t2);
							axis = i;
						}
						far = Math.Min(far, Math.Max(t1, t2));
					}
					if (near <= far && near >= 0 && near <= maxDistance && near < hitInfo.distance)
					{
						Vector3 normal = Vector3.zero;
						normal.x = axis == 0 ? -Math.Sign(d.x) : 0;
						normal.y = axis == 1 ? -Math.Sign(d.y) : 0;
						normal.z = axis == 2 ? -Math.Sign(d.z) : 0;
						hitInfo = new RaycastHit { point = origin + d * near, normal = normal, distance = near, collider = c, transform = c.transform };
					}
				}
			}
			return hitInfo.collider != null;
		}
	}
}
