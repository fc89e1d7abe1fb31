// Plain stand-in for the Unity 4.6 engine: time, screen, input, log, application, resources, audio and the placeholder assets.
using System;
using System.IO;
using UnityStandIn;

namespace UnityEngine
{
	// Simulated game time in fixed 0.05 s frames.
	public static class Time
	{
		public static float deltaTime
		{
			get { return (float)Player.Step; }
		}

		public static float time
		{
			get { return (float)Player.now; }
		}
	}

	// A portrait phone.
	public static class Screen
	{
		public static int width
		{
			get { return 480; }
		}

		public static int height
		{
			get { return 800; }
		}
	}

	// Fed by the player's Press and Release (button 0 only).
	public static class Input
	{
		internal static bool down;
		internal static bool held;
		internal static bool up;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && up;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Player.Output.Add("log: " + message);
		}

		public static void LogError(object message)
		{
			Player.Output.Add("error: " + message);
		}
	}

	public enum SystemLanguage
	{
		English
	}

	public static class Application
	{
		// SILENTWOOD_DATA, else a SilentWood folder in the user's local data folder.
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("SILENTWOOD_DATA");
				if (string.IsNullOrEmpty(path))
				{
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SilentWood");
				}
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string dataPath
		{
			get { return AppContext.BaseDirectory; }
		}

		public static SystemLanguage systemLanguage
		{
			get { return SystemLanguage.English; }
		}

		public static int loadedLevel
		{
			get { return 0; }
		}

		// The scene is rebuilt at the end of the frame.
		public static void LoadLevel(int index)
		{
			Player.levelToLoad = true;
		}

		public static void OpenURL(string url)
		{
			Player.Output.Add("url: " + url);
		}

		public static void Quit()
		{
			Player.HasQuit = true;
		}
	}

	public static class Resources
	{
		// Text files in the Resources folder beside the program.
		public static Object Load(string path, Type systemTypeInstance)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
			return File.Exists(file) ? new TextAsset(path) { text = File.ReadAllText(file) } : null;
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string name)
		{
			this.name = name;
		}

		public string text { get; internal set; }
	}

	public class Texture2D : Object
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}

	public class Font : Object
	{
		public Font(string name)
		{
			this.name = name;
		}
	}

	public class AudioClip : Object
	{
		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
	}

	public static class AudioSource
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			if (AudioListener.volume != 0)
			{
				Player.Output.Add("sound: " + clip.name);
			}
		}
	}
}

// Imported by src, nothing in them is used.
namespace UnityEngine.UI
{
}

namespace UnityEngine.EventSystems
{
}

namespace UnityEngine.Events
{
}
