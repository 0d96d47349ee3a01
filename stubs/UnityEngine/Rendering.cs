// Plain stand-in for the Unity engine (renderers, materials, cameras, colliders, physics), written from the scripts' calls.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		// One Shader per name.
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s))
				shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; color = Color.white; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string property, Color value) { properties[property] = value; }
		public Color GetColor(string property) { return properties.TryGetValue(property, out object v) ? (Color)v : Color.clear; }
		public void SetFloat(string property, float value) { properties[property] = value; }
		public float GetFloat(string property) { return properties.TryGetValue(property, out object v) ? (float)v : 0f; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material(Shader.Find("Diffuse")) };
		public Material material { get { return materials[0]; } }
	}

	public class TrailRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Rigidbody : Component
	{
		public bool freezeRotation;
	}

	/// <summary>
	/// Screen pixels map to world units one to one around the camera's position: pixel (w/2, h/2)
	/// is the camera's position, x to the camera's right and y to its up, and a ray leaves that
	/// point along the camera's forward axis.
	/// </summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Rect rect = new Rect(0, 0, 1, 1);

		static IEnumerable<Camera> Shown { get { return GameObject.All.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).Where(c => c != null && c.enabled); } }
		public static Camera main { get { return Shown.FirstOrDefault(c => c.tag == "MainCamera"); } }
		public static Camera[] allCameras { get { return Shown.ToArray(); } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Quaternion q = transform.rotation;
			return transform.position + q * new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
		}

		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0)), transform.rotation * Vector3.forward); }
	}

	public static class Physics
	{
		// The nearest shown object with an enabled collider whose box, position ± localScale/2, the ray crosses.
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default(RaycastHit);
			float best = maxDistance;
			bool found = false;
			foreach (var g in GameObject.All.Where(g => g.activeInHierarchy))
			{
				Collider c = g.GetComponent<Collider>();
				if (c == null || !c.enabled) continue;
				Vector3 lo = g.transform.position - g.transform.localScale / 2, hi = g.transform.position + g.transform.localScale / 2;
				if (Cross(ray, lo, hi, out float d) && d <= best)
				{
					best = d;
					found = true;
					hit = new RaycastHit { collider = c };
				}
			}
			return found;
		}

		// The slab test: the distance at which the ray enters the box, if it does.
		static bool Cross(Ray ray, Vector3 lo, Vector3 hi, out float enter)
		{
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] a = { lo.x, lo.y, lo.z }, b = { hi.x, hi.y, hi.z };
			for (int i = 0; i < 3; i++)
			{
				if (System.Math.Abs(d[i]) < 1e-6f)
				{
					if (o[i] < a[i] || o[i] > b[i]) { enter = 0; return false; }
					continue;
				}
				float t1 = (a[i] - o[i]) / d[i], t2 = (b[i] - o[i]) / d[i];
				near = System.Math.Max(near, System.Math.Min(t1, t2));
				far = System.Math.Min(far, System.Math.Max(t1, t2));
			}
			enter = near;
			return near <= far;
		}
	}
}
