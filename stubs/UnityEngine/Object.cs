// Stand-in for the Unity engine: the base of every engine object. Destroy, Instantiate and the
// engine's null comparison of destroyed objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException(string message) : base(message) { }
	}

	public class Object
	{
		[NonSerialized] internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull(Object o) => o is null || o.destroyed;

		public static implicit operator bool(Object o) => !IsNull(o);
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o ? this == o : other is null && IsNull(this);
		public override int GetHashCode() => base.GetHashCode();

		/// <summary>Takes the object out at the end of the current step.</summary>
		public static void Destroy(Object obj)
		{
			if (obj) PlayerLoop.toDestroy.Add(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in GameObject.Active())
				if (go.GetComponent<T>() is T found) return found;
			return null;
		}

		/// <summary>
		/// Copies a GameObject with its components and children into the scene; references to the
		/// original's own parts point at the copy's parts.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// This stub copies only components and GameObjects, and the cast lets a null original
			// through to fail later; Unity also instantiates other objects such as
			// ScriptableObjects, and throws ArgumentException for a null original.
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = CopyHierarchy(source, map);
			foreach (var pair in map)
				if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.SetInScene(true);
			return map[original];
		}

		static GameObject CopyHierarchy(GameObject source, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name, false);
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.components.Clear();
			foreach (Component part in source.components)
			{
				var made = (Component)Activator.CreateInstance(part.GetType(), true);
				made.gameObject = copy;
				copy.components.Add(made);
				map[part] = made;
			}
			copy.transform = (Transform)map[source.transform];
			map[source] = copy;
			foreach (Transform child in source.transform)
				CopyHierarchy(child.gameObject, map).transform.SetParent(copy.transform, false);
			return copy;
		}

		// Engine parts keep all their state; scripts keep what the engine serializes: public fields
		// and [SerializeField] ones.
		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsDefined(typeof(NonSerializedAttribute)) && (engine || f.IsPublic || f.IsDefined(typeof(SerializeField))))
						f.SetValue(to, CopyValue(f.GetValue(from), map));
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				var copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType)
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(CopyValue(item, map));
				return copy;
			}
			// Dictionaries are copied here with their entries; Unity does not serialize Dictionary
			// fields, so its clones do not take them from the original.
			if (value is IDictionary dictionary)
				return Activator.CreateInstance(value.GetType(), dictionary);
			return value;
		}
	}
}
