// Stand-in for the Unity engine: the application, its prefs kept in memory and Resources loaded from
// the Resources folder beside the program. No scenes exist here: loading a level empties the scene.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SystemLanguage { English, Russian }

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		/// <summary>Set once Quit has been called.</summary>
		public static bool quitCalled { get; internal set; }

		public static void LoadLevel(string name)
		{
			PlayerLoop.EmptyScene();
			loadedLevelName = name;
		}

		public static void Quit() => quitCalled = true;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static bool HasKey(string key) => ints.ContainsKey(key);
		public static void DeleteAll() => ints.Clear();
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Loads Resources/path with any extension as a TextAsset.</summary>
		public static T Load<T>(string path) where T : Object
		{
			string folder = Path.Combine(System.AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault();
			return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
		}
	}
}
