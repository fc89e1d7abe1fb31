// Plain stand-in for the Unity 4.6 engine: PlayerPrefs, kept in playerprefs.txt (one key=type:value a line) under Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		private static string loadedFile;
		private static Dictionary<string, object> prefs;

		private static Dictionary<string, object> Prefs
		{
			get
			{
				string file = Path.Combine(Application.persistentDataPath, "playerprefs.txt");
				if (file != loadedFile)
				{
					loadedFile = file;
					prefs = new Dictionary<string, object>();
					if (File.Exists(file))
					{
						foreach (string line in File.ReadAllLines(file))
						{
							string[] keyValue = line.Split('=', 2);
							string[] typeValue = keyValue[1].Split(':', 2);
							prefs[keyValue[0]] = typeValue[0] == "int" ? (object)int.Parse(typeValue[1], CultureInfo.InvariantCulture) : float.Parse(typeValue[1], CultureInfo.InvariantCulture);
						}
					}
				}
				return prefs;
			}
		}

		private static void Save()
		{
			File.WriteAllLines(loadedFile, prefs.Select(p => string.Format(CultureInfo.InvariantCulture, "{0}={1}:{2}", p.Key, p.Value is int ? "int" : "float", p.Value)));
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Prefs.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Prefs[key] = value;
			// The file is rewritten on every set, whereas Unity keeps changes in memory and writes
			// them on quit or when PlayerPrefs.Save is called.
			Save();
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Prefs.TryGetValue(key, out object value) && value is float f ? f : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Prefs[key] = value;
			Save();
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Prefs.Remove(key);
			Save();
		}
	}
}
