// Stand-in for the Unity engine (not rebuilt): the object model that src/ and the start use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		/// <summary>
		/// A destroyed object compares equal to null, as Unity's do.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override string ToString()
		{
			return destroyed ? "null" : name;
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject is copied here, and any other Object fails the cast; Unity also
			// accepts a component, copies its object and returns the copy's matching component.
			return Engine.Copy((GameObject)original);
		}

		public static void Destroy(Object obj)
		{
			Destroy(obj, 0);
		}

		public static void Destroy(Object obj, float t)
		{
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject item in Engine.scene)
			{
				if (item.activeInHierarchy && item.GetComponent<T>() != null)
				{
					return item.GetComponent<T>();
				}
			}
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		public bool activeSelf = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component
		{
			Component component = (Component)Activator.CreateInstance(typeof(T));
			component.gameObject = this;
			components.Add(component);
			Engine.Awaken(this);
			return (T)component;
		}

		public T GetComponent<T>()
		{
			foreach (Component item in components)
			{
				if (item is T)
				{
					return (T)(object)item;
				}
			}
			return default(T);
		}

		public void SetActive(bool value)
		{
			// Only Awake is run on activation here; Unity also sends OnEnable and OnDisable when
			// the active state changes.
			activeSelf = value;
			Engine.Awaken(this);
		}

		public bool CompareTag(string value)
		{
			return tag == value;
		}

		/// <summary>
		/// Calls the named method, private or not, on each script of this object.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component item in components.ToArray())
			{
				Engine.Call(item, methodName, value);
			}
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(item => item.activeInHierarchy && item.name == name);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(this, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Positions go through the parents' positions and scales; rotations are kept, not composed.
	/// </summary>
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal List<Transform> children = new List<Transform>();
		private Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			// The local position is kept when the parent changes, so the world position may move;
			// in Unity, setting parent keeps the world position instead.
			set
			{
				if (mParent != null)
				{
					mParent.children.Remove(this);
				}
				mParent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Quaternion rotation
		{
			get { return localRotation; }
			set { localRotation = value; }
		}

		internal Vector3 lossyScale
		{
			get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition); }
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 scale = parent.lossyScale;
				Vector3 offset = value - parent.position;
				localPosition = new Vector3(offset.x / scale.x, offset.y / scale.y, offset.z / scale.z);
			}
		}

		public Transform FindChild(string name)
		{
			return children.Find(item => item.name == name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
