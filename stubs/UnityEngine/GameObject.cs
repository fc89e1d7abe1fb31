// Plain stand-in for the Unity 4.6 engine: GameObject, Component and Transform (position and scale follow the parent chain, no rotation).
using System;
using System.Collections.Generic;
using UnityStandIn;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool isAsset;
		private static readonly Dictionary<string, Type> typesByName = new Dictionary<string, Type>();

		public GameObject(string name)
		{
			this.name = name;
			Player.objects.Add(this);
			transform = (Transform)Attach(typeof(Transform));
		}

		public Transform transform { get; private set; }

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public Rigidbody2D rigidbody2D
		{
			get { return GetComponent<Rigidbody2D>(); }
		}

		// In the scene: not destroyed and not part of an asset (prefab).
		internal bool IsLive
		{
			get { return !destroyed && !isAsset && (transform.parent == null || transform.parent.gameObject.IsLive); }
		}

		// Unity 4: the component class is named by a string (the game and this stand-in are one assembly).
		public Component AddComponent(string className)
		{
			Type type;
			if (!typesByName.TryGetValue(className, out type))
			{
				type = Array.Find(typeof(Component).Assembly.GetTypes(), t => t.Name == className && typeof(Component).IsAssignableFrom(t));
				typesByName[className] = type;
			}
			return AddComponent(type);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		private Component AddComponent(Type type)
		{
			Component component = Attach(type);
			if (component is MonoBehaviour && IsLive)
			{
				// Only Awake is sent here; Unity also sends OnEnable to an enabled behaviour added
				// to an active object.
				Player.Send((MonoBehaviour)component, "Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		// Adds a component without any message (Instantiate sends Awake once the fields are copied).
		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type, true);
			component.attachedTo = this;
			components.Add(component);
			Player.Track(component);
			return component;
		}
	}

	public class Component : Object
	{
		internal GameObject attachedTo;

		public GameObject gameObject
		{
			get { return attachedTo; }
		}

		public Transform transform
		{
			get { return attachedTo.transform; }
		}

		public Renderer renderer
		{
			get { return attachedTo.renderer; }
		}

		public Camera camera
		{
			get { return attachedTo.GetComponent<Camera>(); }
		}

		internal bool IsLive
		{
			get { return !destroyed && attachedTo.IsLive; }
		}

		public T GetComponent<T>() where T : Component
		{
			return attachedTo.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		/// <summary>
		/// Internal here, unlike Unity's public lossyScale. With no rotation, it is the product of
		/// the local scales up the parent chain, so a local scale of 2 under a parent of 3 gives 6.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + Scale(parentTransform.lossyScale, localPosition); }
			set { localPosition = parentTransform == null ? value : Divide(value - parentTransform.position, parentTransform.lossyScale); }
		}

		// Keeps the world position and world scale, as Unity does by default.
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 worldPosition = position;
				Vector3 worldScale = lossyScale;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				localScale = value == null ? worldScale : Divide(worldScale, value.lossyScale);
				position = worldPosition;
			}
		}

		private static Vector3 Scale(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		}

		private static Vector3 Divide(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
		}
	}
}
