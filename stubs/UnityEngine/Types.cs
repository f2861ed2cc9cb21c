// Stand-in for the Unity engine: the value types and services that the game's scripts call, written
// from their calls. Art is blank: a sprite or atlas is a placeholder named after its path.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>
	/// Struct in question: Vector3 `==` compares each component exactly. Unity's `Vector3 ==`
	/// treats vectors closer than 1e-5 as equal, as this stub's Vector2 `==` does, so here (0,0,0)
	/// and (0,0,1e-7) are not equal.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y) { x = _x; y = _y; }

		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }

		public static Vector2 MoveTowards(Vector2 _current, Vector2 _target, float _maxDelta)
		{
			Vector2 d = _target - _current;
			float dist = d.magnitude;
			if (dist <= _maxDelta || dist == 0f)
				return _target;
			return _current + d * (_maxDelta / dist);
		}

		public static float Distance(Vector2 _a, Vector2 _b) { return (_a - _b).magnitude; }

		public static Vector2 Lerp(Vector2 _a, Vector2 _b, float _t)
		{
			_t = Math.Clamp(_t, 0f, 1f);
			return new Vector2(_a.x + (_b.x - _a.x) * _t, _a.y + (_b.y - _a.y) * _t);
		}

		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static Vector2 operator *(Vector2 _a, float _f) { return new Vector2(_a.x * _f, _a.y * _f); }
		public static bool operator ==(Vector2 _a, Vector2 _b) { return (_a - _b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0f); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }

		public override bool Equals(object _other) { return _other is Vector2 v && x == v.x && y == v.y; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y) { x = _x; y = _y; z = 0f; }
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static bool operator ==(Vector3 _a, Vector3 _b) { return _a.x == _b.x && _a.y == _b.y && _a.z == _b.z; }
		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }

		public override bool Equals(object _other) { return _other is Vector3 v && this == v; }
		public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float _r, float _g, float _b) : this(_r, _g, _b, 1f) { }
		public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 in this stub. Unity reports the real screen or window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Debug
	{
		public static void Log(object _message) { EngineHost.Log.Add(_message == null ? "Null" : _message.ToString()); }
		/// <summary>
		/// Warnings and errors land in the same list as plain messages, with no level kept. Unity's
		/// console keeps the log type.
		/// </summary>
		public static void LogWarning(object _message) { Log(_message); }
		public static void LogError(object _message) { Log(_message); }
	}

	public static class Application
	{
		/// <summary>Like Unity, the scene changes at the end of the frame.</summary>
		public static void LoadLevel(string _name)
		{
			EngineHost.RequestScene(_name);
		}
	}

	public class Sprite : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>Where text resources are read: src/Resources copied beside the program.</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		public static Object Load(string _path, Type _type)
		{
			if (_type == typeof(GameObject))
				return EngineHost.LoadPrefab(_path);
			if (_type == typeof(TextAsset))
			{
				string dir = Path.Combine(Folder, Path.GetDirectoryName(_path) ?? string.Empty);
				if (!Directory.Exists(dir))
					return null;
				foreach (string file in Directory.GetFiles(dir, Path.GetFileName(_path) + ".*"))
					return new TextAsset { name = _path, text = File.ReadAllText(file) };
				return null;
			}
			// Unity gives null for a path with no asset. This stub never fails for components or
			// other types: it builds a new component on a new holder object, or a placeholder
			// named after the path.
			if (typeof(Component).IsAssignableFrom(_type))
			{
				GameObject holder = new GameObject(_path, false);
				Component c = (Component)Activator.CreateInstance(_type);
				c.mGameObject = holder;
				holder.mComponents.Add(c);
				return c;
			}
			Object placeholder = (Object)Activator.CreateInstance(_type);
			placeholder.name = _path;
			return placeholder;
		}
	}

	/// <summary>The player's string store, kept in a JSON file (env GAME_PREFS_FILE, default
	/// playerprefs.json in the working folder).</summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, string> mValues;
		private static string mFile;

		private static Dictionary<string, string> Values()
		{
			string file = Environment.GetEnvironmentVariable("GAME_PREFS_FILE");
			if (string.IsNullOrEmpty(file))
				file = "playerprefs.json";
			if (mValues == null || mFile != file)
			{
				mFile = file;
				mValues = File.Exists(file)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
					: new Dictionary<string, string>();
			}
			return mValues;
		}

		public static string GetString(string _key, string _default = "")
		{
			string value;
			return Values().TryGetValue(_key, out value) ? value : _default;
		}

		public static void SetString(string _key, string _value)
		{
			Values()[_key] = _value;
			// Every set writes the whole file at once. Unity keeps changes in memory until Save is
			// called or the application quits.
			Save();
		}

		public static bool HasKey(string _key) { return Values().ContainsKey(_key); }

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}

		public static void Save()
		{
			File.WriteAllText(mFile, JsonSerializer.Serialize(Values()));
		}
	}

	/// <summary>A real HTTP GET. GAME_SERVER_URL, when set, takes the place of the scheme and host
	/// that the scripts name, so that the request reaches this machine's timer server stand-in.</summary>
	public class WWW
	{
		private static readonly HttpClient mClient = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		private readonly Task<string> mTask;
		public readonly string url;

		public WWW(string _url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
			Uri uri = new Uri(_url);
			url = string.IsNullOrEmpty(server) ? _url : server.TrimEnd('/') + uri.PathAndQuery;
			mTask = mClient.GetStringAsync(url);
		}

		/// <summary>Whether the answer is in, waiting up to _seconds of real time for it.</summary>
		internal bool WaitFor(float _seconds)
		{
			((IAsyncResult)mTask).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(_seconds));
			return mTask.IsCompleted;
		}
		public string error { get { return mTask.IsFaulted ? mTask.Exception.InnerException.Message : null; } }

		public string text
		{
			get
			{
				try { return mTask.Result; }
				catch (AggregateException) { return string.Empty; }
			}
		}
	}

	public class Material
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		public string sortingLayerName = "Default";
		public int sortingOrder;
		public bool enabled = true;
		public Material material = new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	/// <summary>Records triggers, and plays the clips that the start declared: each clip is a list of
	/// animation events sent to the animator's object after their time.</summary>
	public class Animator : Behaviour
	{
		private static readonly List<Animator> mPlaying = new List<Animator>();
		private readonly Dictionary<string, (string method, float time)[]> mClips = new Dictionary<string, (string method, float time)[]>();
		private (string method, float time)[] mEnableClip;
		private readonly List<(string method, float due)> mPending = new List<(string method, float due)>();

		public readonly List<string> Triggers = new List<string>();
		public float speed = 1f;

		public void DeclareClip(string _trigger, params (string method, float time)[] _events)
		{
			mClips[_trigger] = _events;
		}

		public void DeclareEnableClip(params (string method, float time)[] _events)
		{
			mEnableClip = _events;
		}

		public void SetTrigger(string _name)
		{
			Triggers.Add(_name);
			(string method, float time)[] clip;
			if (mClips.TryGetValue(_name, out clip))
				Play(clip);
		}

		internal override void EngineEnable()
		{
			if (mEnableClip != null)
				Play(mEnableClip);
		}

		private void Play((string method, float time)[] _clip)
		{
			mPending.Clear();
			foreach ((string method, float time) e in _clip)
				mPending.Add((e.method, Time.time + e.time));
			if (!mPlaying.Contains(this))
				mPlaying.Add(this);
		}

		internal static void StepAll()
		{
			foreach (Animator a in mPlaying.ToArray())
			{
				if (!a || !a.gameObject.activeInHierarchy)
				{
					if (!a)
						mPlaying.Remove(a);
					continue;
				}
				foreach ((string method, float due) e in a.mPending.ToArray())
				{
					if (e.due > Time.time + 0.00001f || !a.mPending.Remove(e))
						continue;
					string name = e.method;
					string arg = null;
					int open = name.IndexOf('(');
					if (open > 0)
					{
						arg = name.Substring(open + 1, name.Length - open - 2);
						name = name.Substring(0, open);
					}
					try
					{
						if (arg == null)
							a.gameObject.SendMessage(name);
						else
							a.gameObject.SendMessage(name, arg);
					}
					catch (Exception ex)
					{
						EngineHost.LogException(ex, a, name);
					}
				}
				if (a.mPending.Count == 0)
					mPlaying.Remove(a);
			}
		}

		internal static void ResetAll()
		{
			mPlaying.Clear();
		}
	}
}
