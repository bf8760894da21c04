// Stand-in for the Unity engine's static services: Time, Input, Application, Debug, Screen, Cursor,
// QualitySettings, Display, PlayerPrefs, LayerMask and SceneManager. The Host (Host.cs) feeds them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's static engine services, driven frame by frame through internal Reset and
	/// BeginFrame calls, with scene loads done in EndOfFrame. Time advances a fixed 1/60 s per
	/// frame, so deltaTime and realtimeSinceStartup never follow the wall clock as they do in
	/// Unity, and fixedDeltaTime starts at 1/60 rather than Unity's default of 0.02.
	/// </summary>
	public static class Time
	{
		public const float frameLength = 1f / 60f;
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float time;
		public static float unscaledTime;
		public static float realtimeSinceStartup;
		public static float fixedDeltaTime = frameLength;
		public static float timeSinceLevelLoad;
		public static int frameCount;

		internal static void Reset()
		{
			timeScale = 1f;
			deltaTime = unscaledDeltaTime = time = unscaledTime = realtimeSinceStartup = timeSinceLevelLoad = 0f;
			fixedDeltaTime = frameLength;
			frameCount = 0;
		}

		internal static void BeginFrame()
		{
			frameCount++;
			unscaledDeltaTime = frameLength;
			deltaTime = frameLength * timeScale;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
			unscaledTime += frameLength;
			realtimeSinceStartup += frameLength;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Quote = 39, Comma = 44, Minus = 45, Period = 46, Slash = 47,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		Semicolon = 59, Equals = 61, LeftBracket = 91, Backslash = 92, RightBracket = 93, BackQuote = 96,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		Keypad0 = 256, Keypad1, Keypad2, Keypad3, Keypad4, Keypad5, Keypad6, Keypad7, Keypad8, Keypad9,
		KeypadPeriod, KeypadDivide, KeypadMultiply, KeypadMinus, KeypadPlus, KeypadEnter, KeypadEquals,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Mouse0 = 323, Mouse1, Mouse2, Mouse3, Mouse4, Mouse5, Mouse6,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3
	}

	// Keys are pressed and released by the Host between frames; a Down/Up holds for one frame.
	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> pendingUp = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static string inputString = "";
		public static Vector3 mousePosition;

		internal static void Reset()
		{
			held.Clear();
			pendingDown.Clear();
			pendingUp.Clear();
			down.Clear();
			up.Clear();
			axes.Clear();
			inputString = "";
		}

		internal static void BeginFrame()
		{
			down.Clear();
			up.Clear();
			var typed = new System.Text.StringBuilder();
			foreach (KeyCode k in pendingDown)
			{
				if (held.Add(k))
					down.Add(k);
				// inputString gets only a to z (in lower case, with Shift ignored), 0 to 9 and
				// space, while Unity's holds every typed character, backspace and return included.
				if (k >= KeyCode.A && k <= KeyCode.Z || k >= KeyCode.Alpha0 && k <= KeyCode.Alpha9 || k == KeyCode.Space)
					typed.Append((char)k);
			}
			foreach (KeyCode k in pendingUp)
			{
				if (held.Remove(k))
					up.Add(k);
			}
			pendingDown.Clear();
			pendingUp.Clear();
			inputString = typed.ToString();
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return up.Contains(key);
		}

		public static bool anyKey
		{
			get { return held.Count > 0; }
		}

		public static bool anyKeyDown
		{
			get { return down.Count > 0; }
		}

		/// <summary>
		/// Buttons come from this fixed table, not from an Input Manager setup as in Unity.
		/// </summary>
		static KeyCode[] ButtonKeys(string name)
		{
			switch (name)
			{
				case "Submit":
					return new[] { KeyCode.Return, KeyCode.KeypadEnter, KeyCode.JoystickButton0 };
				case "Cancel":
					return new[] { KeyCode.Escape, KeyCode.JoystickButton1 };
				case "Fire1":
					return new[] { KeyCode.Mouse0, KeyCode.LeftControl };
				case "Jump":
					return new[] { KeyCode.Space };
				default:
					throw new ArgumentException("Input Button " + name + " is not setup.");
			}
		}

		public static bool GetButtonDown(string name)
		{
			return ButtonKeys(name).Any(GetKeyDown);
		}

		public static float GetAxis(string name)
		{
			// Keyboard axes jump straight to -1, 0 or 1 with no smoothing, unlike Unity; an
			// unknown axis name gives 0 here, where Unity throws.
			switch (name)
			{
				case "Horizontal":
					return (GetKey(KeyCode.D) || GetKey(KeyCode.RightArrow) ? 1f : 0f) - (GetKey(KeyCode.A) || GetKey(KeyCode.LeftArrow) ? 1f : 0f);
				case "Vertical":
					return (GetKey(KeyCode.W) || GetKey(KeyCode.UpArrow) ? 1f : 0f) - (GetKey(KeyCode.S) || GetKey(KeyCode.DownArrow) ? 1f : 0f);
				case "ScrollWheel":
					name = "Mouse ScrollWheel";
					break;
			}
			return axes.TryGetValue(name, out float v) ? v : 0f;
		}
	}

	public static class Application
	{
		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "unity-standin");
		public static string dataPath = persistentDataPath;
		public static int targetFrameRate = -1;
		public static bool runInBackground;
		public static bool isQuitting;
		public static string version = "1.0";
		public static bool isEditor;

		/// <summary>
		/// Sets isQuitting, saves PlayerPrefs and logs, but does not end the process as Unity's
		/// player does.
		/// </summary>
		public static void Quit()
		{
			isQuitting = true;
			PlayerPrefs.Save();
			Debug.Log("Application.Quit");
		}

		[Obsolete]
		public static void LoadLevel(string name)
		{
			SceneManager.LoadScene(name);
		}

		[Obsolete]
		public static void LoadLevel(int index)
		{
			SceneManager.LoadScene(index);
		}

		[Obsolete]
		public static AsyncOperation LoadLevelAsync(string name)
		{
			return SceneManager.LoadSceneAsync(name);
		}

		[Obsolete]
		public static AsyncOperation LoadLevelAsync(int index)
		{
			return SceneManager.LoadSceneAsync(index);
		}

		[Obsolete]
		public static int loadedLevel
		{
			get { return SceneManager.GetActiveScene().buildIndex; }
		}

		[Obsolete]
		public static string loadedLevelName
		{
			get { return SceneManager.GetActiveScene().name; }
		}
	}

	public enum LogType
	{
		Error,
		Assert,
		Warning,
		Log,
		Exception
	}

	public static class Debug
	{
		public static readonly List<string> logs = new List<string>();
		public static bool echo = true;

		static void Write(LogType type, object message)
		{
			string line = (type == LogType.Log ? "" : type + ": ") + message;
			logs.Add(line);
			if (echo)
				Console.WriteLine(line);
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message);
		}

		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message);
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception);
		}

		/// <summary>
		/// Empty: nothing is drawn, where Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir)
		{
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;

		public override string ToString()
		{
			return width + " x " + height + " @ " + refreshRate + "Hz";
		}
	}

	public static class Screen
	{
		public static Resolution[] resolutions = new[]
		{
			new Resolution { width = 640, height = 480, refreshRate = 60 },
			new Resolution { width = 1024, height = 768, refreshRate = 60 },
			new Resolution { width = 1280, height = 720, refreshRate = 60 },
			new Resolution { width = 1920, height = 1080, refreshRate = 60 }
		};
		public static int width = 1920;
		public static int height = 1080;
		public static bool fullScreen = true;
		public static int refreshRate = 60;

		public static Resolution currentResolution
		{
			get { return new Resolution { width = width, height = height, refreshRate = refreshRate }; }
		}

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			SetResolution(width, height, fullscreen, 0);
		}

		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			// The size changes at once, while Unity applies a resolution switch only when the
			// frame ends.
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
			if (preferredRefreshRate > 0)
				refreshRate = preferredRefreshRate;
		}
	}

	public enum CursorLockMode
	{
		None,
		Locked,
		Confined
	}

	public enum CursorMode
	{
		Auto,
		ForceSoftware
	}

	public static class Cursor
	{
		public static bool visible = true;
		public static CursorLockMode lockState = CursorLockMode.None;
	}

	public static class QualitySettings
	{
		public static string[] names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
		static int level = 5;
		public static int vSyncCount = 1;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			SetQualityLevel(index, true);
		}

		public static void SetQualityLevel(int index, bool applyExpensiveChanges)
		{
			level = Mathf.Clamp(index, 0, names.Length - 1);
		}
	}

	public class Display
	{
		public static Display[] displays = { new Display(), new Display() };
		public bool active;
		public int systemWidth = 1920;
		public int systemHeight = 1080;

		public static Display main
		{
			get { return displays[0]; }
		}

		public void Activate()
		{
			active = true;
		}
	}

	// Kept in memory, written to a file under Application.persistentDataPath on Save and on quit.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				// Prefs live in a tab-separated file under persistentDataPath and are reread when
				// that path changes; Unity keeps them in a per-platform store instead.
				if (values == null || loadedFrom != Application.persistentDataPath)
				{
					values = new Dictionary<string, object>();
					loadedFrom = Application.persistentDataPath;
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] p = line.Split('\t');
							if (p.Length != 3)
								continue;
							values[p[1]] = p[0] == "i" ? int.Parse(p[2], CultureInfo.InvariantCulture) : p[0] == "f" ? (object)float.Parse(p[2], CultureInfo.InvariantCulture) : p[2];
						}
					}
				}
				return values;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(FilePath, Values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + kv.Key + "\t" + System.Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			Values.Remove(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value;
		}
	}

	public struct LayerMask
	{
		static readonly string[] layerNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "UI_MENU" };
		public int value;

		public static implicit operator int(LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask(int intVal)
		{
			return new LayerMask { value = intVal };
		}

		public static int NameToLayer(string layerName)
		{
			// Layer names come from a fixed table, not from the project's layer settings.
			return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(layerNames, layerName);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode
	{
		Single,
		Additive
	}

	public struct Scene
	{
		public string name { get; internal set; }
		public int buildIndex { get; internal set; }

		public bool IsValid()
		{
			return name != null;
		}
	}

	// Scenes are the Host's build list; a scene with a builder gets its objects from it, others load empty.
	public static class SceneManager
	{
		internal static readonly List<string> buildList = new List<string>();
		internal static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Scene active = new Scene { name = "", buildIndex = -1 };
		public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

		// End-of-frame steps an async load takes to reach 0.9 (Host.AsyncLoadFrames).
		internal static int loadFrames = 1;

		internal static void Reset()
		{
			buildList.Clear();
			builders.Clear();
			loadFrames = 1;
			sceneLoaded = null;
			active = new Scene { name = "", buildIndex = -1 };
		}

		public static int sceneCountInBuildSettings
		{
			get { return buildList.Count; }
		}

		public static Scene GetActiveScene()
		{
			return active;
		}

		static string Resolve(string name)
		{
			if (buildList.Contains(name))
				return name;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return null;
		}

		static string Resolve(int index)
		{
			if (index >= 0 && index < buildList.Count)
				return buildList[index];
			Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
			return null;
		}

		public static void LoadScene(string sceneName)
		{
			LoadScene(sceneName, LoadSceneMode.Single);
		}

		/// <summary>
		/// mode is ignored: every load destroys the old root objects as a single load does, and
		/// sceneLoaded always reports Single, unlike Unity's additive loads.
		/// </summary>
		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			string n = Resolve(sceneName);
			if (n != null)
				Engine.pendingScene = n;
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			string n = Resolve(sceneBuildIndex);
			if (n != null)
				Engine.pendingScene = n;
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Async(Resolve(sceneName));
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return Async(Resolve(sceneBuildIndex));
		}

		static AsyncOperation Async(string name)
		{
			var op = new AsyncOperation();
			if (name == null)
			{
				op.isDone = true;
				return op;
			}
			asyncScene = name;
			Engine.pendingLoad = op;
			return op;
		}

		static string asyncScene;

		public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
		{
			// Returns a finished operation without unloading anything, where Unity removes the
			// scene.
			return new AsyncOperation { progress = 1f, isDone = true };
		}

		public static AsyncOperation UnloadSceneAsync(string sceneName)
		{
			return new AsyncOperation { progress = 1f, isDone = true };
		}

		internal static void EndOfFrame()
		{
			AsyncOperation op = Engine.pendingLoad;
			if (op != null)
			{
				if (!op.requested)
					op.requested = true;
				else if (op.progress < 0.9f && ++op.framesLoaded < loadFrames)
					op.progress = 0.9f * op.framesLoaded / loadFrames;
				else
				{
					op.progress = 0.9f;
					if (op.allowSceneActivation)
					{
						Engine.pendingLoad = null;
						Engine.pendingScene = asyncScene;
						op.progress = 1f;
						op.isDone = true;
					}
				}
			}
			if (Engine.pendingScene != null)
			{
				string name = Engine.pendingScene;
				Engine.pendingScene = null;
				Load(name);
			}
		}

		static void Load(string name)
		{
			foreach (GameObject g in Engine.objects.Where(g => g.transform.parent == null && !g.keptOnLoad && !g.isPrefab).ToList())
				Engine.DestroyNow(g);
			active = new Scene { name = name, buildIndex = buildList.IndexOf(name) };
			Time.timeSinceLevelLoad = 0f;
			Host.loadedScenes.Add(name);
			Debug.Log("Scene loaded: " + name);
			if (builders.TryGetValue(name, out Action build))
				build();
			foreach (Delegate d in sceneLoaded?.GetInvocationList() ?? new Delegate[0])
			{
				try
				{
					((UnityAction<Scene, LoadSceneMode>)d)(active, LoadSceneMode.Single);
				}
				catch (Exception e)
				{
					Debug.LogException(e);
				}
			}
		}
	}
}
