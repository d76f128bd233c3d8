// Stand-in for the Unity engine (no renderer), written for this project: assets, PlayerPrefs, JsonUtility, Resources, Application, Screen, audio, Unity Ads.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
	public class Sprite : Object { public Sprite(string name = "") { this.name = name; } }
	public class AudioClip : Object { public AudioClip(string name = "") { this.name = name; } }

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public enum TextureFormat { RGB24 }
	public class Texture2D : Object
	{
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) { }
		/// <summary>
		/// Both methods do nothing in this stub, so the texture never holds pixels; Unity copies
		/// the screen region into it.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	// Stored as PlayerPrefs.json in Application.persistentDataPath: written on Save() and, after any change, at the end
	// of the frame, on Engine.Reset, on Application.Quit and when the process exits.
	public static class PlayerPrefs
	{
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
		static Dictionary<string, object> data;
		static string file;
		static bool dirty;
		static PlayerPrefs() { AppDomain.CurrentDomain.ProcessExit += (s, e) => Flush(); }
		static Dictionary<string, object> Data
		{
			get
			{
				var f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (data == null || f != file)
				{
					Flush();
					file = f;
					data = File.Exists(f) ? JsonConvert.DeserializeObject<Dictionary<string, object>>(File.ReadAllText(f), settings) : null;
					data = data ?? new Dictionary<string, object>();
				}
				return data;
			}
		}
		internal static void Flush()
		{
			if (!dirty || !Directory.Exists(Path.GetDirectoryName(file))) return;
			dirty = false;
			File.WriteAllText(file, JsonConvert.SerializeObject(data, Formatting.Indented));
		}
		internal static void Forget() { Flush(); data = null; }
		static void Set(string key, object value) { Data[key] = value; dirty = true; }
		static object Get(string key) { object v; return Data.TryGetValue(key, out v) ? v : null; }

		public static void SetString(string key, string value) { Set(key, value); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) as string ?? defaultValue; }
		public static bool HasKey(string key) { return Data.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Data.Remove(key)) dirty = true; }
		public static void DeleteAll() { Data.Clear(); dirty = true; }
		public static void Save() { _ = Data; dirty = true; Flush(); }
	}

	// Newtonsoft.Json over the fields Unity serializes: public ones and [SerializeField] ones; no properties.
	public static class JsonUtility
	{
		class Fields : DefaultContractResolver
		{
			/// <summary>
			/// This list feeds Newtonsoft, which also writes dictionaries and top-level arrays,
			/// unlike Unity's JsonUtility, which cannot.
			/// </summary>
			protected override List<MemberInfo> GetSerializableMembers(Type type)
			{
				var list = new List<MemberInfo>();
				for (var t = type; t != null && t != typeof(object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) list.Add(f);
				return list;
			}
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var p = base.CreateProperty(member, memberSerialization);
				p.Readable = p.Writable = true;
				return p;
			}
		}
		static readonly JsonSerializerSettings settings = new JsonSerializerSettings
		{
			ContractResolver = new Fields(), ObjectCreationHandling = ObjectCreationHandling.Replace, DateParseHandling = DateParseHandling.None
		};
		public static string ToJson(object obj, bool prettyPrint = false)
		{
			return obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
		}
		public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, settings); }
	}

	// TextAsset: <path>.json or .txt under Resources/ or Assets/Resources/ of the output folder, else null.
	// Sprite, AudioClip: a blank one named like the file.
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object
		{
			var name = path.Substring(path.LastIndexOf('/') + 1);
			// Any path gives a blank Sprite or AudioClip here, where Unity returns null for an
			// asset that does not exist.
			if (typeof(T) == typeof(Sprite)) return new Sprite(name) as T;
			if (typeof(T) == typeof(AudioClip)) return new AudioClip(name) as T;
			if (typeof(T) != typeof(TextAsset)) return null;
			foreach (var dir in new[] { "Resources", "Assets/Resources" })
				foreach (var ext in new[] { ".json", ".txt" })
				{
					var f = Path.Combine(AppContext.BaseDirectory, dir, path + ext);
					if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = name } as T;
				}
			return null;
		}
	}

	public enum RuntimePlatform { Android, IPhonePlayer }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// Unity exposes platform and internetReachability as read-only device properties; here
		/// they are fields a host may set, and Reset restores these values.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// The folder named by the environment variable BEGGAR_DATA (default: ./data), made if missing.
		public static string persistentDataPath
		{
			get
			{
				var p = Environment.GetEnvironmentVariable("BEGGAR_DATA");
				p = Path.GetFullPath(string.IsNullOrEmpty(p) ? "data" : p);
				Directory.CreateDirectory(p);
				return p;
			}
		}
		public static void OpenURL(string url) { Engine.Log("OpenURL: " + url); }
		public static void Quit()
		{
			if (Engine.HasQuit) return;
			Engine.HasQuit = true;
			Engine.Broadcast("OnApplicationQuit");
			PlayerPrefs.Flush();
		}
		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static float dpi = 320f;
		internal static void Reset() { width = 1080; height = 1920; dpi = 320f; }
	}

	// The sound device is a stand-in: what would be heard prints one line, "sound: <clip name>".
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		void Sound(AudioClip c) { if (c != null && !mute && isActiveAndEnabled) Engine.Log("sound: " + c.name); }
		public void Play() { Sound(clip); }
		/// <summary>
		/// Stop does nothing here and loop is never read, so a looping clip prints once rather than
		/// playing on until it is stopped.
		/// </summary>
		public void Stop() { }
		public void PlayOneShot(AudioClip c) { Sound(c); }
	}
}

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }
	public class ShowOptions { public Action<ShowResult> resultCallback; }

	// The ad is always ready, plays at once and reports Finished.
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; private set; }
		public static void Initialize(string gameId, bool testMode = false) { isInitialized = true; }
		public static bool IsReady(string placementId = null) { return true; }
		public static void Show(ShowOptions options = null)
		{
			// The result arrives before Show returns, whereas Unity Ads reports it only after the
			// ad closes.
			if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
		}
	}
}
