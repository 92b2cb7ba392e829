// Stand-in for the Unity engine's player services (Unity 4 API names): time, saved preferences,
// the application and screen, input, the immediate-mode GUI button, the log, random numbers, audio
// settings, animation, the Android Java bridge and the platform's social sign-in. Nothing is drawn
// or heard; what would reach the device (URLs, screenshots, bridge calls) is reported in Engine.log.
using System.Collections;
using System.Globalization;
using System.Net.NetworkInformation;

namespace UnityEngine {
	public static class Time {
		internal static float time;
		public static float deltaTime;
		public static float smoothDeltaTime => deltaTime;
		/// <summary>
		/// Unlike Unity, where this is wall-clock time since launch, here it simply equals game
		/// time.
		/// </summary>
		public static float realtimeSinceStartup => time;
	}

	// An in-memory store.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> prefs = new();

		static T Get<T>(string key, T defaultValue) {
			return prefs.TryGetValue(key, out object v) && v is T t ? t : defaultValue;
		}

		public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
	}

	public enum SystemLanguage { English, Japanese, Unknown }

	public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static int targetFrameRate = -1;
		public static string loadedLevelName;
		// The machine's network state; the example or a test may set it.
		public static NetworkReachability internetReachability = Network();

		// From the machine's UI culture.
		public static SystemLanguage systemLanguage => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName switch {
			"ja" => SystemLanguage.Japanese,
			"en" => SystemLanguage.English,
			_ => SystemLanguage.Unknown
		};

		internal static NetworkReachability Network() {
			return NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
		}

		public static void LoadLevel(string name) => Engine.Load(name);
		public static void LoadLevelAsync(string name) => Engine.Load(name);
		public static void OpenURL(string url) => Engine.Report("OpenURL " + url);

		public static void CaptureScreenshot(string filename, int superSize = 0) {
			Engine.Report("CaptureScreenshot " + filename + " x" + superSize);
		}
	}

	public static class Screen {
		public static int width = 720;
		public static int height = 1280;
	}

	public enum KeyCode { C }

	public static class Input {
		internal static List<object> up = new();
		public static bool GetMouseButtonUp(int button) => up.Contains(button);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI {
		internal static Vector3? click;
		// True when this frame's click falls inside the button.
		public static bool Button(Rect position, string text) {
			return click is Vector3 c && c.x >= position.x && c.x < position.x + position.width && c.y >= position.y && c.y < position.y + position.height;
		}
	}

	public static class Debug {
		public static void Log(object message) => Engine.Report(message.ToString());
		/// <summary>
		/// An error is reported exactly like a plain log line, with no level attached.
		/// </summary>
		public static void LogError(object message) => Engine.Report(message.ToString());
	}

	public static class Random {
		static readonly System.Random random = new();
		public static int Range(int min, int max) => random.Next(min, max);
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public class Texture2D : Object {
	}

	public class AudioSource : Behaviour {
		public float pitch = 1f;
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class GUIText : Behaviour {
		public string text;
	}

	public enum QueueMode { CompleteOthers }

	public class AnimationState {
		public string name;
		public float speed = 1f;
	}

	// Clips are added by name; what plays and what is queued is kept.
	public class Animation : Behaviour, IEnumerable {
		AnimationState[] clips = new AnimationState[0];
		public string playing;
		public readonly List<string> queued = new();

		public void AddClip(string newName) {
			clips = clips.Append(new AnimationState { name = newName }).ToArray();
		}

		public bool Play() => clips.Length > 0 && Play(clips[0].name);

		public bool Play(string animation) {
			// Any name is accepted and true is returned even when no clip has that name, unlike
			// Unity, which returns false when the animation cannot play.
			playing = animation;
			return true;
		}

		public void PlayQueued(string animation, QueueMode queue) {
			queued.Add(animation);
		}

		public int GetClipCount() => clips.Length;
		/// <summary>
		/// A name that is not a clip throws InvalidOperationException here, while Unity's indexer
		/// gives null.
		/// </summary>
		public AnimationState this[string name] => clips.First(c => c.name == name);
		public IEnumerator GetEnumerator() => clips.GetEnumerator();
	}

	// The bridge answers java/util/Locale from the machine's UI culture and reports every other call.
	public class AndroidJavaObject {
		protected readonly string className;

		public AndroidJavaObject(string className, params object[] args) {
			this.className = className;
		}

		public override string ToString() => className;

		public void Call(string methodName, params object[] args) {
			Engine.Report("Android " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T Call<T>(string methodName, params object[] args) {
			if (className == "java/util/Locale" && methodName == "getLanguage") {
				return (T)(object)CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			}
			Call(methodName, args);
			return default;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) {
		}

		public T CallStatic<T>(string methodName, params object[] args) {
			if (className == "java/util/Locale" && methodName == "getDefault") return (T)(object)new AndroidJavaObject(className);
			Call(methodName, args);
			return default;
		}

		public T GetStatic<T>(string fieldName) {
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}
	}

	// No account can sign in here.
	public class LocalUser {
		public void Authenticate(Action<bool> callback) {
			// The callback runs at once with false, so every sign-in fails within the call.
			callback(false);
		}
	}

	public static class Social {
		public static readonly LocalUser localUser = new();
	}
}
