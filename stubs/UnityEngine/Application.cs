// Stand-in for the Unity engine (UnityEngine.dll): Time, Screen, Application, PlayerPrefs, QualitySettings, Input, Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public sealed class Time
	{
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.deltaTime; } }
		public static float realtimeSinceStartup { get { return (float)Engine.time; } }
	}

	public struct Resolution
	{
		public int refreshRate { get; set; }
	}

	public enum ScreenOrientation
	{
		LandscapeLeft = 3,
		AutoRotation = 5
	}

	public sealed class Screen
	{
		static int screenWidth = 1024;
		static int screenHeight = 768;
		static float screenDpi = 96f;

		public static int width { get { return screenWidth; } }
		public static int height { get { return screenHeight; } }
		public static float dpi { get { return screenDpi; } }

		public static Resolution currentResolution
		{
			get
			{
				Resolution r = new Resolution();
				r.refreshRate = 60;
				return r;
			}
		}

		public static bool autorotateToPortrait { get; set; } = true;
		public static bool autorotateToPortraitUpsideDown { get; set; } = true;
		public static bool autorotateToLandscapeLeft { get; set; } = true;
		public static bool autorotateToLandscapeRight { get; set; } = true;
		public static ScreenOrientation orientation { get; set; } = ScreenOrientation.LandscapeLeft;

		internal static void Set(int width, int height, float dpi)
		{
			screenWidth = width;
			screenHeight = height;
			screenDpi = dpi;
		}

		internal static void Reset()
		{
			Set(1024, 768, 96f);
			autorotateToPortrait = true;
			autorotateToPortraitUpsideDown = true;
			autorotateToLandscapeLeft = true;
			autorotateToLandscapeRight = true;
			orientation = ScreenOrientation.LandscapeLeft;
		}
	}

	public enum SystemLanguage
	{
		English = 10
	}

	public enum RuntimePlatform
	{
		OSXEditor = 0,
		OSXPlayer = 1,
		WindowsPlayer = 2,
		OSXWebPlayer = 3,
		WindowsWebPlayer = 5,
		WindowsEditor = 7,
		IPhonePlayer = 8,
		Android = 11,
		LinuxPlayer = 13,
		WSAPlayerX86 = 18,
		WSAPlayerX64 = 19,
		WSAPlayerARM = 20,
		WP8Player = 21
	}

	public sealed class Application
	{
		static string dataPath;

		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }
		public static int targetFrameRate { get; set; } = -1;

		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
				{
					SetPersistentDataPath(null);
				}
				return dataPath;
			}
		}

		internal static void SetPersistentDataPath(string path)
		{
			if (string.IsNullOrEmpty(path))
			{
				path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "BridgeConstructor");
			}
			dataPath = Path.GetFullPath(path);
			Directory.CreateDirectory(dataPath);
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Application.OpenURL: " + url);
			EngineHost.OpenedUrls.Add(url);
		}

		public static void Quit()
		{
			Engine.RequestQuit();
		}
	}

	public sealed class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, FileName); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (values == null)
				{
					Load();
				}
				return values;
			}
		}

		internal static void Load()
		{
			values = new Dictionary<string, object>();
			string path = FilePath;
			if (!File.Exists(path))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3)
				{
					continue;
				}
				string key = Unescape(parts[1]);
				string text = Unescape(parts[2]);
				switch (parts[0])
				{
					case "int":
						values[key] = int.Parse(text, CultureInfo.InvariantCulture);
						break;
					case "float":
						values[key] = float.Parse(text, CultureInfo.InvariantCulture);
						break;
				}
			}
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type;
				string text;
				if (pair.Value is int i)
				{
					type = "int";
					text = i.ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					type = "float";
					text = ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture);
				}
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(text)).Append('\n');
			}
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, sb.ToString(), Encoding.UTF8);
		}

		static string Escape(string s)
		{
			return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
		}

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length)
				{
					i++;
					switch (s[i])
					{
						case 't': sb.Append('\t'); break;
						case 'n': sb.Append('\n'); break;
						case 'r': sb.Append('\r'); break;
						default: sb.Append(s[i]); break;
					}
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}
	}

	public sealed class QualitySettings
	{
		static readonly string[] levelNames = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = levelNames.Length - 1;

		public static string[] names { get { return (string[])levelNames.Clone(); } }
		public static int maxQueuedFrames { get; set; } = 2;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = Mathf.Clamp(index, 0, levelNames.Length - 1);
		}

		internal static void Reset()
		{
			level = levelNames.Length - 1;
			maxQueuedFrames = 2;
		}
	}

	public sealed class Input
	{
		public static bool multiTouchEnabled { get; }
	}

	public sealed class Debug
	{
		static void Write(string prefix, object message)
		{
			string line = prefix + (message == null ? "Null" : message.ToString());
			Console.Out.WriteLine(line);
			EngineHost.Log.Add(line);
		}

		public static void Log(object message) { Write("Log: ", message); }
		public static void LogWarning(object message) { Write("Warning: ", message); }
		public static void LogError(object message) { Write("Error: ", message); }
		public static void LogError(object message, Object context) { Write("Error: ", message); }
		public static void LogException(Exception exception) { Write("Error: ", exception); }
	}
}
