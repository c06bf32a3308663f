// Stand-in for the Unity engine: GameObject, its components, tags, activity and the scene it sits in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		/// <summary>Every object in the scene, in the order they came in.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;

		public Transform transform
		{
			get => destroyed ? throw new MissingReferenceException(name + " has been destroyed") : transformPart;
			internal set => transformPart = value;
		}
		Transform transformPart;
		public string tag = "Untagged";
		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transformPart.parent == null || transformPart.parent.gameObject.activeInHierarchy);

		public GameObject(string name, params Type[] components) : this(name, true)
		{
			foreach (Type type in components) AddComponent(type);
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			transformPart = new Transform();
			transformPart.gameObject = this;
			components.Add(transformPart);
			SetInScene(inScene);
		}

		/// <summary>A GameObject that stays out of the scene, for Instantiate to copy.</summary>
		public static GameObject CreatePrefab(string name, params Type[] components)
		{
			var prefab = new GameObject(name, false);
			foreach (Type type in components) prefab.AddComponent(type);
			return prefab;
		}

		internal void SetInScene(bool value)
		{
			if (value && !inScene) scene.Add(this);
			if (!value && inScene) scene.Remove(this);
			inScene = value;
			foreach (Transform child in transformPart) child.gameObject.SetInScene(value);
		}

		internal static IEnumerable<GameObject> Active() => scene.Where(go => go.activeInHierarchy).ToList();

		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			var part = (Component)Activator.CreateInstance(type, true);
			part.gameObject = this;
			if (part is Transform rect)
			{
				// A RectTransform takes the place of the plain Transform; it is added before parenting.
				components.Remove(transformPart);
				transformPart = rect;
			}
			components.Add(part);
			return part;
		}

		public T GetComponent<T>() => components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => Active().FirstOrDefault(go => go.name == name);

		public static GameObject FindGameObjectWithTag(string tag) => Active().FirstOrDefault(go => go.tag == tag);

		public static GameObject[] FindGameObjectsWithTag(string tag) => Active().Where(go => go.tag == tag).ToArray();

		/// <summary>Calls the method of that name, private ones too, on each behaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(methodName, value);
		}

		internal void MarkDestroyed()
		{
			destroyed = true;
			foreach (Component part in components) part.destroyed = true;
			foreach (Transform child in transformPart) child.gameObject.MarkDestroyed();
		}
	}
}
