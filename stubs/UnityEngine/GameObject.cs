// Stand-in for the Unity engine (UnityEngine.dll): GameObject with components, active flags and tags.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isPrefabAsset;
		internal bool dontDestroyOnLoad;
		internal bool dying;
		Transform ownTransform;
		string ownTag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.Attach(this);
			components.Add(ownTransform);
			Engine.RegisterObject(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }

		public string tag
		{
			get { return ownTag; }
			set { ownTag = value ?? "Untagged"; }
		}

		public bool CompareTag(string tag)
		{
			return ownTag == tag;
		}

		public bool activeSelf { get { return activeSelfFlag; } }

		public bool activeInHierarchy { get { return ActiveChain && !IsPrefabAsset; } }

		internal bool ActiveChain
		{
			get
			{
				for (Transform t = ownTransform; (object)t != null; t = t.parentTransform)
				{
					if (!t.gameObject.activeSelfFlag)
					{
						return false;
					}
				}
				return true;
			}
		}

		internal bool IsPrefabAsset
		{
			get { return ownTransform.root.gameObject.isPrefabAsset; }
		}

		internal bool IsLive
		{
			get { return !destroyed && !IsPrefabAsset; }
		}

		public void SetActive(bool value)
		{
			if (destroyed || activeSelfFlag == value)
			{
				return;
			}
			activeSelfFlag = value;
			Engine.RefreshHierarchy(this);
		}

		// Calls the message on the object's enabled behaviours.
		public void SendMessage(string methodName)
		{
			Engine.SendToObject(this, methodName);
		}

		public Component AddComponent(Type componentType)
		{
			return Engine.AddComponent(this, componentType);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)Engine.AddComponent(this, typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> result = new List<T>();
			foreach (Component c in components)
			{
				if (c is T t)
				{
					result.Add(t);
				}
			}
			return result.ToArray();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			List<T> result = new List<T>();
			CollectInChildren(this, includeInactive, result, true);
			return result.Count > 0 ? result[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> result = new List<T>();
			CollectInChildren(this, includeInactive, result, false);
			return result.ToArray();
		}

		static bool CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result, bool firstOnly)
		{
			if (!includeInactive && !go.ActiveChain)
			{
				return false;
			}
			foreach (Component c in go.components)
			{
				if (c is T t)
				{
					result.Add(t);
					if (firstOnly)
					{
						return true;
					}
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
			{
				if (CollectInChildren(child.gameObject, includeInactive, result, firstOnly))
				{
					return true;
				}
			}
			return false;
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = ownTransform; (object)t != null; t = t.parentTransform)
			{
				if (!t.gameObject.ActiveChain)
				{
					continue;
				}
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.activeInHierarchy && go.name == name)
				{
					return go;
				}
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> result = new List<GameObject>();
			foreach (GameObject go in Engine.LiveObjects())
			{
				if (go.activeInHierarchy && go.CompareTag(tag))
				{
					result.Add(go);
				}
			}
			return result.ToArray();
		}
	}
}
