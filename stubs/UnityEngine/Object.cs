// Stand-in for the Unity engine (not Unity itself): objects, components, the GameObject/Transform
// hierarchy and the lifecycle that the game's code calls. Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityStandIn;

namespace UnityEngine
{
	/// <summary>
	/// Base of every engine object; a destroyed object compares equal to null, as in Unity.
	/// </summary>
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;

		public virtual string name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		public static void Destroy(Object obj)
		{
			Engine.ScheduleDestroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			Engine.DestroyNow(obj);
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			if (original == null)
				throw new ArgumentException("The Object you want to instantiate is null.");
			return (T)Engine.Clone(original);
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.FindObjectsOfType(type);
		}

		static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.m_destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object obj)
		{
			return !IsNull(obj);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return string.Format("{0} ({1})", name, GetType().FullName);
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject { get { return m_gameObject; } }

		public Transform transform { get { return m_gameObject.transform; } }

		public override string name
		{
			get { return m_gameObject.name; }
			set { m_gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return GetComponentsInChildren<T>(false).FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			var found = new List<T>();
			transform.Collect(found, includeInactive);
			return found.ToArray();
		}
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value)
					return;
				m_enabled = value;
				// Turning enabled off calls nothing here, unlike Unity, which calls OnDisable on
				// an active behaviour.
				if (value && m_gameObject != null && m_gameObject.activeInHierarchy)
					Engine.Activate(this);
			}
		}

		public bool isActiveAndEnabled
		{
			get { return m_enabled && !m_destroyed && m_gameObject != null && m_gameObject.activeInHierarchy; }
		}

		internal bool m_awoken;
		internal bool m_started;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine)
		{
			Engine.StopCoroutines(this, routine);
		}

		public void StopAllCoroutines()
		{
			Engine.StopCoroutines(this, null);
		}
	}

	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type)
		{
			var instance = (ScriptableObject)Activator.CreateInstance(type, true);
			instance.name = type.Name;
			Engine.Register(instance);
			Engine.Call(instance, "OnEnable");
			return instance;
		}

		public static ScriptableObject CreateInstance(string className)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => a.GetTypes())
				.FirstOrDefault(t => (t.Name == className || t.FullName == className) && typeof(ScriptableObject).IsAssignableFrom(t));
			if (type == null)
			{
				Debug.LogError(string.Format("Instance of {0} couldn't be created because the class is unknown.", className));
				return null;
			}
			return CreateInstance(type);
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		bool m_activeSelf = true;

		public GameObject()
		{
			name = "New Game Object";
			Engine.Register(this);
			// Makes a RectTransform the first component of every GameObject, unlike Unity, which
			// gives a plain Transform to objects that are not UI.
			AddComponent<RectTransform>();
		}

		public Transform transform { get { return (Transform)m_components[0]; } }

		public bool activeSelf { get { return m_activeSelf; } }

		public bool isStatic { get; set; }

		internal bool activeInHierarchy
		{
			get { return m_activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value)
				return;
			m_activeSelf = value;
			// Deactivating calls nothing here, unlike Unity, which calls OnDisable on the
			// behaviours of the hierarchy.
			if (activeInHierarchy)
				Engine.ActivateHierarchy(this);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Engine.Attach(this, (Component)Activator.CreateInstance(typeof(T), true));
		}

		public T GetComponent<T>()
		{
			foreach (Component component in m_components)
			{
				if (component is T typed && !component.m_destroyed)
					return typed;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			return Engine.FindGameObject(name);
		}
	}

	/// <summary>
	/// Position, rotation and scale are kept as values; a world position is the parent's plus the
	/// local one (rotation and scale do not compose).
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_localPosition;
		Quaternion m_rotation = Quaternion.identity;

		public Vector3 localPosition
		{
			get { return m_localPosition; }
			set { m_localPosition = value; }
		}

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + m_localPosition; }
			set { m_localPosition = m_parent == null ? value : value - m_parent.position; }
		}

		public Quaternion rotation
		{
			get { return m_rotation; }
			set { m_rotation = value; }
		}

		public Vector3 eulerAngles
		{
			get { return m_rotation.eulerAngles; }
			set { m_rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 localScale { get; set; } = new Vector3(1f, 1f, 1f);

		public Transform parent
		{
			get { return m_parent; }
		}

		public int childCount { get { return m_children.Count; } }

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			bool wasActive = gameObject.activeInHierarchy;
			if (m_parent != null)
				m_parent.m_children.Remove(this);
			m_parent = newParent;
			if (newParent != null)
				newParent.m_children.Add(this);
			// Only the position is kept; Unity also keeps the world rotation and scale when
			// worldPositionStays is true.
			if (worldPositionStays)
				position = world;
			if (!wasActive && gameObject.activeInHierarchy)
				Engine.ActivateHierarchy(gameObject);
		}

		public void Translate(float x, float y, float z)
		{
			position = position + new Vector3(x, y, z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			m_rotation = m_rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			m_rotation = m_rotation * Quaternion.AngleAxis(angle, axis);
		}

		/// <summary>
		/// Finds a child by name, or by a path of names separated by '/', inactive ones included.
		/// </summary>
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/'))
			{
				current = current.m_children.FirstOrDefault(c => c.name == part);
				if (current == null)
					return null;
			}
			return current;
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public int GetSiblingIndex()
		{
			// A root object gives 0 here, unlike Unity, which gives its index among the scene's
			// root objects.
			return m_parent == null ? 0 : m_parent.m_children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			// A root object is not reordered here, unlike Unity, which moves it among the scene's
			// roots.
			if (m_parent == null)
				return;
			List<Transform> siblings = m_parent.m_children;
			siblings.Remove(this);
			siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), this);
		}

		public void SetAsFirstSibling()
		{
			SetSiblingIndex(0);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public IEnumerator GetEnumerator()
		{
			return m_children.ToList().GetEnumerator();
		}

		internal void Collect<T>(List<T> found, bool includeInactive)
		{
			if (!includeInactive && !gameObject.activeInHierarchy)
				return;
			foreach (Component component in gameObject.m_components)
			{
				if (component is T typed && !component.m_destroyed)
					found.Add(typed);
			}
			foreach (Transform child in m_children.ToList())
				child.Collect(found, includeInactive);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchorMin { get; set; }
		public Vector2 anchorMax { get; set; }
		public Vector2 sizeDelta { get; set; }
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }

		public Rect rect
		{
			get { return new Rect(sizeDelta.x, sizeDelta.y); }
		}
	}

	public static class RectTransformUtility
	{
		/// <summary>
		/// The camera, pivot, rotation and scale are ignored and the result is always true, unlike
		/// Unity, which projects through the camera and returns false when the point misses the
		/// rectangle's plane.
		/// </summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 origin = rect.position;
			localPoint = new Vector2(screenPoint.x - origin.x, screenPoint.y - origin.y);
			return true;
		}
	}
}
