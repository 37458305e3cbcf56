// Stand-in for the Unity engine's value types, media, physics, navigation, animation, gizmo and
// rendering parts that the game's scripts touch. No physics or drawing happens: the host sets the
// state the scripts read, and what can't be seen otherwise is printed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	/// <summary>A rotation kept as Euler angles.</summary>
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f, 1); } }
		public override string ToString() { return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")"; }
	}

	public static class Mathf
	{
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject go = Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>());
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Only logs the clip's name; no sound plays, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound " + (clip ? clip.name : "(none)")); }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class MeshCollider : Collider { }

	public class MeshRenderer : Component
	{
		public bool enabled = true;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collision
	{
		public Collider collider;
	}

	public struct WheelHit { }

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>Set by the host: whether this wheel touches the ground.</summary>
		public bool isGrounded;
		public bool GetGroundHit(out WheelHit hit) { hit = new WheelHit(); return isGrounded; }
	}

	public class NavMeshAgent : Behaviour
	{
		public Vector3 destination;
		/// <summary>
		/// The destination is stored at once and success is always reported; no path is computed
		/// and the agent never moves, unlike Unity.
		/// </summary>
		public bool SetDestination(Vector3 target) { destination = target; return true; }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>
		/// Values are only stored; nothing reads them back and no animation plays, unlike Unity.
		/// </summary>
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius)
		{
			Debug.Log("Wire sphere at " + center + ", radius " + radius + ", " + color);
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
		public int[] triangles;
		public Vector2[] uv, uv2;
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string name, float value) { values[name] = value; }
		public void SetVector(string name, Vector2 value) { values[name] = value; }
	}

	public class RenderTexture : Object { }

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			Debug.Log("Blit with " + string.Join(", ", mat.values.Select(p => p.Key + " " + p.Value)));
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by a script's using directive; nothing in it is called.</summary>
	public static class SceneManager { }
}
