// Stand-in for the Unity engine: Transform and RectTransform. A world position is the local one
// plus the parents' positions; rotation and scale don't move children here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentPart;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent { get => parentPart; set => SetParent(value, true); }

		public Vector3 position
		{
			get => parentPart == null ? localPosition : parentPart.position + localPosition;
			set => localPosition = parentPart == null ? value : value - parentPart.position;
		}

		public Quaternion rotation => localRotation;

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			parentPart?.children.Remove(this);
			parentPart = newParent;
			if (newParent != null)
			{
				newParent.children.Add(this);
				gameObject.SetInScene(newParent.gameObject.inScene);
			}
			if (worldPositionStays) position = world;
		}

		/// <summary>Finds a descendant by a path of names such as "Large/Left/LeftGun".</summary>
		public Transform FindChild(string path)
		{
			Transform found = this;
			foreach (string name in path.Split('/'))
			{
				found = found.children.Find(child => child.name == name);
				if (found == null) return null;
			}
			return found;
		}

		public void Translate(Vector3 translation) => position += translation;

		public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
