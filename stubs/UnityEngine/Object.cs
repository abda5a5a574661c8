// Stand-in for the Unity engine (not Unity itself): objects, game objects, components,
// transforms, scripts and the attributes the scripts carry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastID;
		internal static readonly Dictionary<int, Object> live = new Dictionary<int, Object>();
		readonly int instanceID = ++lastID;
		internal bool destroyed;

		public string name { get; set; } = "";

		public Object()
		{
			live[instanceID] = this;
		}

		public int GetInstanceID() => instanceID;

		static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !IsNull(o);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => instanceID;

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only game objects can be copied here; any other Object fails this cast, unlike
			// Unity, which also copies components and assets.
			var source = (GameObject)(Object)original;
			Engine.depth++;
			var copy = Copy(source, null);
			copy.name = source.name + "(Clone)";
			Engine.depth--;
			Engine.WakeAll();
			return (T)(Object)copy;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var copy = Instantiate(original);
			((GameObject)(Object)copy).transform.position = position;
			return copy;
		}

		// A copy of the object with its children and components; UnityEvents are the copy's own.
		static GameObject Copy(GameObject source, Transform parent)
		{
			var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			copy.transform.SetParent(parent, false);
			copy.transform.position = source.transform.position;
			foreach (var component in source.components.Where(c => !(c is Transform)))
			{
				var target = copy.Attach(component.GetType());
				// Every instance field is copied as it stands, private ones included, so a
				// reference into the original's hierarchy still points there. Unity copies only
				// serialized fields and remaps such references to the copy.
				for (var type = component.GetType(); type != typeof(Component); type = type.BaseType)
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (field.FieldType != typeof(Events.UnityEvent))
							field.SetValue(target, field.GetValue(component));
			}
			foreach (var child in source.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}

		/// <summary>
		/// Objects go at once, with no OnDestroy sent, unlike Unity, which destroys at the end of
		/// the frame and sends OnDestroy.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				gameObject.transform.SetParent(null);
				Engine.objects.Remove(gameObject);
				foreach (var child in gameObject.transform.children.ToArray())
					Destroy(child.gameObject);
				foreach (var component in gameObject.components)
					component.Forget();
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
			obj.Forget();
		}

		void Forget()
		{
			destroyed = true;
			live.Remove(instanceID);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;

		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public Transform transform { get; }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			Engine.objects.Add(this);
			foreach (var type in components.Where(t => !typeof(Transform).IsAssignableFrom(t)))
				AddComponent(type);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		internal bool inScene => !destroyed && !transform.root.gameObject.prefab;

		public void SetActive(bool value)
		{
			// No OnEnable or OnDisable is sent, unlike Unity.
			active = value;
			Engine.WakeAll();
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(required.type.IsInstanceOfType))
					AddComponent(required.type);
			var component = Attach(type);
			Engine.Added(component);
			return component;
		}

		internal Component Attach(Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T GetComponentInParent<T>()
		{
			for (var t = transform; t != null; t = t.parent)
			{
				var found = t.GetComponent<T>();
				if (found != null)
					return found;
			}
			return default;
		}
	}

	public class Transform : Component
	{
		Vector3 localPosition;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 position
		{
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public Transform parent
		{
			get => parentTransform;
			set => SetParent(value);
		}

		public Transform root => parentTransform == null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform newParent, bool worldPositionStays = true)
		{
			var world = position;
			parentTransform?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			if (worldPositionStays)
				position = world;
		}
	}

	public class RectTransform : Transform
	{
	}

	public class MonoBehaviour : Component
	{
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

		// Stops only coroutines started by name; the stand-in starts none that way.
		public void StopCoroutine(string methodName)
		{
		}
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject, new()
		{
			var instance = new T();
			// Only Awake is sent; Unity also sends OnEnable.
			Engine.Send(instance, "Awake");
			return instance;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	public class DisallowMultipleComponent : Attribute { }
	public class SerializeField : Attribute { }

	public class CreateAssetMenu : Attribute
	{
		public string fileName { get; set; }
		public string menuName { get; set; }
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class TextAreaAttribute : Attribute
	{
		public TextAreaAttribute(int minLines, int maxLines) { }
	}

	public class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
