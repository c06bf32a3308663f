// Stand-in for the Unity engine: the player loop that callers step, and Time. Each step runs
// OnEnable and Start where due, FixedUpdate (unless the caller asks for a frame without it), then
// Update, advances the clips, runs the Invoke calls that are due and removes what was destroyed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class PlayerLoop
	{
		public const float stepLength = 0.02f;
		internal static readonly List<Object> toDestroy = new List<Object>();
		internal static readonly List<(MonoBehaviour behaviour, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();

		/// <summary>Empties the scene, the prefs, the input and the clock.</summary>
		public static void Reset()
		{
			EmptyScene();
			PlayerPrefs.DeleteAll();
			Input.Reset();
			EventSystems.EventSystem.current.pointerOverGameObject = false;
			Application.quitCalled = false;
			Application.systemLanguage = SystemLanguage.English;
			Application.loadedLevelName = "";
			Time.time = 0;
		}

		internal static void EmptyScene()
		{
			foreach (GameObject go in GameObject.scene.ToList()) go.MarkDestroyed();
			GameObject.scene.Clear();
			toDestroy.Clear();
			invokes.Clear();
		}

		/// <summary>One frame; with fixedStep false it is a frame in which no FixedUpdate runs.</summary>
		public static void Step(bool fixedStep = true)
		{
			Time.deltaTime = stepLength;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.wasEnabled)
				{
					behaviour.wasEnabled = true;
					behaviour.Call("OnEnable");
				}
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
			}
			if (fixedStep) foreach (MonoBehaviour behaviour in behaviours) if (Running(behaviour)) behaviour.Call("FixedUpdate");
			foreach (MonoBehaviour behaviour in behaviours) if (Running(behaviour)) behaviour.Call("Update");
			foreach (Animation animation in GameObject.Active().Select(go => go.GetComponent<Animation>()).Where(a => a))
				animation.Advance(stepLength);
			foreach (var due in invokes.Where(call => call.time <= Time.time).ToList())
			{
				invokes.Remove(due);
				if (due.behaviour) due.behaviour.Call(due.method);
			}
			foreach (Object obj in toDestroy.ToList())
			{
				if (obj.destroyed) continue;
				if (obj is GameObject go)
				{
					go.transform.parent = null;
					go.SetInScene(false);
					go.MarkDestroyed();
				}
				else
				{
					obj.destroyed = true;
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
			}
			toDestroy.Clear();
			Input.Clear();
			Time.time += stepLength;
		}

		/// <summary>Steps for the given number of seconds.</summary>
		public static void Run(float seconds)
		{
			for (float t = 0; t < seconds - stepLength / 2; t += stepLength) Step();
		}

		static bool Running(MonoBehaviour behaviour) => behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;

		// Behaviours of inactive objects or disabled ones get OnEnable again once they run.
		static List<MonoBehaviour> Behaviours()
		{
			var running = new List<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in GameObject.scene.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
				if (Running(behaviour)) running.Add(behaviour);
				else behaviour.wasEnabled = false;
			return running;
		}
	}
}
