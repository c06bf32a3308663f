using UnityEngine;

namespace Syladex
{
	/*		Menu texts in the device's language		*/
	public static class Localization
	{
		/// <summary>
		/// Reads Resources/Localization: a header of languages, then one alias a line with its text
		/// in each; a language not in the header gets English.
		/// </summary>
		public static string GetString (string alias)
		{
			string[] lines = Resources.Load<TextAsset>("Localization").text.TrimEnd('\r', '\n').Split('\n');
			int column = System.Array.IndexOf(lines[0].TrimEnd('\r').Split('\t'), Application.systemLanguage.ToString());
			if (column < 1)
				column = 1;
			foreach (string line in lines)
			{
				string[] cells = line.TrimEnd('\r').Split('\t');
				if (cells[0] == alias)
					return cells[column];
			}
			return alias;
		}
	}
}
