// Stand-in for the Unity engine (which can't be had here): its objects and components, written from
// what the game's scripts and the host call. Not the real engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool destroyed;

		/// <summary>False for null and for what has been destroyed.</summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj) => Engine.doomed.Add(obj);

		/// <summary>Clones a prefab into the scene with a copy of each component and its public fields.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			foreach (var component in original.components)
			{
				var copy = (Component)Activator.CreateInstance(component.GetType());
				foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					field.SetValue(copy, field.GetValue(component));
				clone.Add(copy);
			}
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag;

		public readonly Transform transform;

		internal readonly List<Component> components = new List<Component>();

		/// <summary>A new object stands in the loaded scene; a prefab is taken out of Engine.objects.</summary>
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

		internal Component Add(Component component)
		{
			component.gameObject = this;
			components.Add(component);
			if (Engine.objects.Contains(this))
				Engine.Send(component, "Awake");
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)components.Find(c => c is T);

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(o => o.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	/// <summary>Position and rotation, local to the parent when there is one.</summary>
	public class Transform : Component
	{
		public Transform parent;

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		/// <summary>Turns forward to the point, with no roll.</summary>
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 d = worldPosition - position;
			float pitch = -(float)Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)), yaw = (float)Math.Atan2(d.x, d.z);
			rotation = Quaternion.Euler(pitch * Mathf.Rad2Deg, yaw * Mathf.Rad2Deg, 0);
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) => integers[name] = value;
	}

	/// <summary>Touches another when their centres are closer than the two radii.</summary>
	public class SphereCollider : Component
	{
		public float radius = 0.5f;
	}

	public class Collision
	{
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 normal;
	}

	/// <summary>Blank placeholder art: a name and no pixels.</summary>
	public class Texture : Object
	{
	}
}
