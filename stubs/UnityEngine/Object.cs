// Plain stand-in for the Unity 4.6 engine: UnityEngine.Object (name, Instantiate, Destroy, and Unity's null test for destroyed objects).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityStandIn;

namespace UnityEngine
{
#pragma warning disable CS0660, CS0661
	public class Object
	{
		public string name { get; set; }
		internal bool destroyed;

		public static bool operator ==(Object x, Object y)
		{
			bool xNull = (object)x == null || x.destroyed;
			bool yNull = (object)y == null || y.destroyed;
			return xNull || yNull ? xNull && yNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y)
		{
			return !(x == y);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Player.pendingDestroys.Add(new KeyValuePair<Object, double>(obj, Player.now + t));
		}

		// Clones the whole hierarchy of the original into the scene, as Unity does with a prefab or a scene object.
		public static Object Instantiate(Object original)
		{
			// Only a GameObject or a Component can be cloned here, since any other Object fails
			// this cast, whereas Unity also clones other assets; a null original gives a
			// NullReferenceException here, where Unity throws an ArgumentException.
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var clones = new Dictionary<Object, Object>();
			var scripts = new List<MonoBehaviour>();
			GameObject rootClone = CloneObject(root, null, clones, scripts);
			rootClone.transform.localPosition = root.transform.position;
			foreach (KeyValuePair<Object, Object> pair in clones)
			{
				if (pair.Key is Component && !(pair.Key is Transform))
				{
					CopyFields(pair.Key, pair.Value, clones);
				}
			}
			foreach (MonoBehaviour script in scripts)
			{
				Player.Send(script, "Awake");
			}
			return clones[original];
		}

		private static GameObject CloneObject(GameObject original, Transform parent, Dictionary<Object, Object> clones, List<MonoBehaviour> scripts)
		{
			var clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
			clones[original] = clone;
			clones[original.transform] = clone.transform;
			clone.transform.parentTransform = parent;
			if (parent != null)
			{
				parent.children.Add(clone.transform);
			}
			clone.transform.localPosition = original.transform.localPosition;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component component in original.components)
			{
				if (!(component is Transform))
				{
					Component copy = clone.Attach(component.GetType());
					clones[component] = copy;
					if (copy is MonoBehaviour)
					{
						scripts.Add((MonoBehaviour)copy);
					}
				}
			}
			foreach (Transform child in original.transform.children)
			{
				CloneObject(child.gameObject, clone.transform, clones, scripts);
			}
			return clone;
		}

		// Scripts: public fields (src marks none [SerializeField]). Engine components: all their fields.
		private static void CopyFields(Object original, Object clone, Dictionary<Object, Object> clones)
		{
			bool script = original is MonoBehaviour;
			for (Type type = original.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && !field.IsPublic || field.IsInitOnly)
					{
						continue;
					}
					object value = field.GetValue(original);
					// Script fields holding a class marked [Serializable] are not copied here, so
					// the clone keeps the value its own constructor set, whereas Unity copies
					// them.
					if (value == null || value is string || value.GetType().IsValueType || value is Object)
					{
						field.SetValue(clone, Remap(value, clones));
					}
					else if (value is Array array)
					{
						Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++)
						{
							copy.SetValue(Remap(array.GetValue(i), clones), i);
						}
						field.SetValue(clone, copy);
					}
					else if (value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
					{
						var copy = (IList)Activator.CreateInstance(value.GetType());
						foreach (object element in (IList)value)
						{
							copy.Add(Remap(element, clones));
						}
						field.SetValue(clone, copy);
					}
				}
			}
		}

		private static object Remap(object value, Dictionary<Object, Object> clones)
		{
			return value is Object obj && clones.TryGetValue(obj, out Object clone) ? clone : value;
		}
	}
#pragma warning restore CS0660, CS0661
}
