// Stand-in for the Unity engine (UnityEngine.dll): Component, Behaviour and Transform (hierarchy and matrices).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		GameObject owner;

		internal void Attach(GameObject go)
		{
			owner = go;
		}

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return (object)owner == null ? null : owner.transform; } }

		public Component GetComponent(Type type) { return owner.GetComponent(type); }
		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return owner.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return owner.GetComponentsInChildren<T>(includeInactive); }
		public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
	}

	public class Behaviour : Component
	{
		internal bool enabledFlag = true;

		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value)
				{
					return;
				}
				enabledFlag = value;
				if (this is MonoBehaviour behaviour)
				{
					Engine.UpdateState(behaviour);
				}
			}
		}
	}

	public enum Space
	{
		World = 0,
		Self = 1
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 ownLocalPosition = Vector3.zero;
		Quaternion ownLocalRotation = Quaternion.identity;
		Vector3 ownLocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Vector3 localPosition
		{
			get { return ownLocalPosition; }
			set { ownLocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return ownLocalRotation; }
			set { ownLocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return ownLocalScale; }
			set { ownLocalScale = value; }
		}

		public Vector3 position
		{
			get
			{
				return (object)parentTransform == null ? ownLocalPosition : parentTransform.localToWorldMatrix.MultiplyPoint3x4(ownLocalPosition);
			}
			set
			{
				ownLocalPosition = (object)parentTransform == null ? value : parentTransform.worldToLocalMatrix.MultiplyPoint3x4(value);
			}
		}

		public Quaternion rotation
		{
			get
			{
				return (object)parentTransform == null ? ownLocalRotation : parentTransform.rotation * ownLocalRotation;
			}
			set
			{
				ownLocalRotation = (object)parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				return (object)parentTransform == null ? ownLocalScale : Vector3.Scale(parentTransform.lossyScale, ownLocalScale);
			}
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 local = Matrix4x4.TRS(ownLocalPosition, ownLocalRotation, ownLocalScale);
				return (object)parentTransform == null ? local : parentTransform.localToWorldMatrix * local;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while ((object)t.parentTransform != null)
				{
					t = t.parentTransform;
				}
				return t;
			}
		}

		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			if (ReferenceEquals(parent, parentTransform))
			{
				return;
			}
			for (Transform t = parent; (object)t != null; t = t.parentTransform)
			{
				if (ReferenceEquals(t, this))
				{
					Debug.LogError("Cannot make a transform a child of itself or of its own children.");
					return;
				}
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if ((object)parentTransform != null)
			{
				parentTransform.children.Remove(this);
			}
			parentTransform = parent;
			if ((object)parent != null)
			{
				parent.children.Add(this);
				gameObject.dontDestroyOnLoad = false;
			}
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = (object)parent == null ? Vector3.one : parent.lossyScale;
				ownLocalScale = new Vector3(
					parentScale.x != 0f ? worldScale.x / parentScale.x : worldScale.x,
					parentScale.y != 0f ? worldScale.y / parentScale.y : worldScale.y,
					parentScale.z != 0f ? worldScale.z / parentScale.z : worldScale.z);
			}
			Engine.RefreshHierarchy(gameObject);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string n)
		{
			foreach (Transform child in children)
			{
				if (child.gameObject.name == n)
				{
					return child;
				}
			}
			return null;
		}

		public Transform FindChild(string n)
		{
			return Find(n);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public void Rotate(Vector3 axis, float angle, Space relativeTo)
		{
			if (relativeTo == Space.Self)
			{
				ownLocalRotation = ownLocalRotation * Quaternion.AngleAxis(angle, axis);
			}
			else
			{
				rotation = Quaternion.AngleAxis(angle, axis) * rotation;
			}
		}
	}
}
