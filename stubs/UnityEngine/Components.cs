// Plain stand-in for the Unity 4.6 engine: the built-in components (renderers, orthographic camera, animator, 2D physics bodies).
using UnityStandIn;

namespace UnityEngine
{
	public class Renderer : Component
	{
		// A placeholder sprite one world unit square, times the world scale.
		public Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				return new Bounds(transform.position, new Vector3(System.Math.Abs(scale.x), System.Math.Abs(scale.y), 0));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public class Camera : Component
	{
		public float orthographicSize { get; set; } = 5;
		public Color backgroundColor { get; set; }

		// The first camera in the scene.
		public static Camera main
		{
			get { return Player.cameras.Find(c => c.IsLive); }
		}

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public float pixelWidth
		{
			get { return Screen.width; }
		}

		public float pixelHeight
		{
			get { return Screen.height; }
		}

		// Bottom-left pixel origin, as Unity.
		public Vector3 WorldToScreenPoint(Vector3 v)
		{
			Vector3 cam = transform.position;
			return new Vector3(((v.x - cam.x) / (2 * orthographicSize * aspect) + 0.5f) * pixelWidth, ((v.y - cam.y) / (2 * orthographicSize) + 0.5f) * pixelHeight, v.z - cam.z);
		}
	}

	// The console shows no animation.
	public class Animator : Component
	{
		public void SetBool(string name, bool value)
		{
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public float gravityScale { get; set; } = 1;
		public bool isKinematic { get; set; }
		public bool fixedAngle { get; set; }

		// No rotation in this stand-in.
		public void AddTorque(float torque)
		{
		}
	}

	public class Collider2D : Component
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D
	{
	}
}
