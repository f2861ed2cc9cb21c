// Stand-in for the Unity engine: the frame loop that Unity runs, and the control surface through
// which the start (host/) and the tests register scenes and prefabs and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class EngineHost
	{
		private class Timer
		{
			public MonoBehaviour mTarget;
			public string mMethod;
			public float mDue;
			public float mRepeat;
		}

		private class Routine
		{
			public MonoBehaviour mOwner;
			public IEnumerator mBody;
		}

		private static readonly List<GameObject> mObjects = new List<GameObject>();
		private static readonly List<Timer> mTimers = new List<Timer>();
		private static readonly List<Routine> mRoutines = new List<Routine>();
		private static readonly List<Object> mToDestroy = new List<Object>();
		private static readonly Dictionary<string, Func<GameObject>> mPrefabs = new Dictionary<string, Func<GameObject>>();
		private static readonly Dictionary<string, Action> mScenes = new Dictionary<string, Action>();
		private static string mPendingScene;

		public static readonly List<string> Log = new List<string>();
		public static string CurrentScene { get; private set; } = string.Empty;
		public static int FrameCount { get; private set; }

		public static void Reset()
		{
			foreach (GameObject go in mObjects.ToArray())
				go.mDestroyed = true;
			mObjects.Clear();
			mTimers.Clear();
			mRoutines.Clear();
			mToDestroy.Clear();
			mPrefabs.Clear();
			PrefabFallback = null;
			mScenes.Clear();
			mPendingScene = null;
			Log.Clear();
			CurrentScene = string.Empty;
			FrameCount = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
			AudioController.Reset();
			Animator.ResetAll();
		}

		public static void RegisterPrefab(string _name, Func<GameObject> _build)
		{
			mPrefabs[_name] = _build;
		}

		public static void RegisterScene(string _name, Action _build)
		{
			mScenes[_name] = _build;
		}

		/// <summary>Builds a prefab that no one registered by name (the start's placeholder maps).</summary>
		public static Func<string, Func<GameObject>> PrefabFallback;

		public static IEnumerable<GameObject> Objects
		{
			get { return mObjects.Where(o => !o.mDestroyed); }
		}

		internal static GameObject LoadPrefab(string _path)
		{
			string key = _path.Substring(_path.LastIndexOf('/') + 1);
			Func<GameObject> build;
			if (!mPrefabs.TryGetValue(key, out build))
				build = PrefabFallback == null ? null : PrefabFallback(key);
			if (build == null)
				return null;
			GameObject handle = new GameObject(key, false);
			handle.mPrefabBuilder = build;
			return handle;
		}

		internal static void Register(GameObject _object)
		{
			mObjects.Add(_object);
		}

		internal static GameObject Find(string _name)
		{
			foreach (GameObject go in mObjects)
				if (go.name == _name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>Loads a scene now: what LoadLevel does at the end of the frame.</summary>
		public static void LoadScene(string _name)
		{
			Action build;
			if (!mScenes.TryGetValue(_name, out build))
			{
				Log.Add("Scene '" + _name + "' couldn't be loaded: it is not registered");
				return;
			}
			foreach (GameObject go in mObjects.ToArray())
				if (go.transform.parent == null && !go.mKeepOnLoad)
					DestroyNow(go);
			CurrentScene = _name;
			build();
		}

		internal static void RequestScene(string _name)
		{
			mPendingScene = _name;
		}

		public static void Run(float _seconds, float _dt = 0.05f)
		{
			for (float t = 0f; t < _seconds - 0.0001f; t += _dt)
				Step(_dt);
		}

		public static void Step(float _dt = 0.05f)
		{
			Time.deltaTime = _dt;
			Time.time += _dt;
			FrameCount++;

			for (int pass = 0; pass < 10; pass++)
			{
				List<MonoBehaviour> pending = Behaviours().Where(b => !b.mStarted).ToList();
				if (pending.Count == 0)
					break;
				foreach (MonoBehaviour b in pending)
				{
					if (b.mStarted || !Live(b))
						continue;
					b.mStarted = true;
					Call(b, "Start");
				}
			}

			foreach (MonoBehaviour b in Behaviours().Where(b => b.mStarted).ToList())
				if (Live(b))
					Call(b, "Update");

			foreach (Timer timer in mTimers.Where(t => t.mDue <= Time.time + 0.00001f).OrderBy(t => t.mDue).ToList())
			{
				if (!mTimers.Contains(timer))
					continue;
				if (timer.mRepeat > 0f)
					timer.mDue += timer.mRepeat;
				else
					mTimers.Remove(timer);
				if (timer.mTarget)
					Call(timer.mTarget, timer.mMethod);
			}

			// Any yielded value other than an unfinished WWW resumes the routine on the next
			// frame, unlike Unity, which waits out a WaitForSeconds and, for a yielded coroutine,
			// waits until that coroutine ends.
			foreach (Routine routine in mRoutines.ToList())
			{
				// A frame that waits for a download lasts its real time, as Unity's frames do.
				WWW www = routine.mBody.Current as WWW;
				if (www != null && !www.WaitFor(_dt))
					continue;
				Advance(routine);
			}

			Animator.StepAll();

			foreach (Object o in mToDestroy.ToList())
				DestroyNow(o);
			mToDestroy.Clear();

			if (mPendingScene != null)
			{
				string scene = mPendingScene;
				mPendingScene = null;
				LoadScene(scene);
			}
		}

		private static bool Live(MonoBehaviour _behaviour)
		{
			return !_behaviour.mDestroyed && _behaviour.enabled && _behaviour.gameObject.activeInHierarchy;
		}

		private static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject go in mObjects.ToList())
				if (go.activeInHierarchy)
					foreach (Component c in go.mComponents.ToList())
						if (c is MonoBehaviour b && b.enabled && !b.mDestroyed)
							yield return b;
		}

		internal static void ActivityChanged(GameObject _object, bool _before)
		{
			bool now = _object.activeInHierarchy;
			if (now == _before)
				return;
			foreach (Component c in _object.mComponents.ToList())
			{
				if (now)
					c.EngineActivate();
				else
					c.EngineDeactivate();
			}
			foreach (Transform child in _object.transform.mChildren.ToList())
				if (child.gameObject.mActiveSelf)
					ActivityChanged(child.gameObject, _before);
			if (!now)
				mRoutines.RemoveAll(r => r.mOwner.gameObject == _object);
		}

		internal static void DestroyLater(Object _object)
		{
			if (_object && !mToDestroy.Contains(_object))
				mToDestroy.Add(_object);
		}

		private static void DestroyNow(Object _object)
		{
			if (!_object)
				return;
			Component component = _object as Component;
			// A single destroyed component gets OnDisable but no OnDestroy here, unlike Unity,
			// which calls OnDestroy on a MonoBehaviour that has been active.
			if (component != null)
			{
				if (component.gameObject.activeInHierarchy)
					component.EngineDeactivate();
				component.mDestroyed = true;
				component.gameObject.mComponents.Remove(component);
				Forget(component);
				return;
			}
			GameObject go = (GameObject)_object;
			foreach (Transform child in go.transform.mChildren.ToList())
				DestroyNow(child.gameObject);
			if (go.activeInHierarchy)
				foreach (Component c in go.mComponents.ToList())
					c.EngineDeactivate();
			// OnDestroy goes to every MonoBehaviour, even on an object that never became active,
			// unlike Unity, which calls it only for objects that have been active.
			foreach (Component c in go.mComponents.ToList())
			{
				if (c is MonoBehaviour b)
					Call(b, "OnDestroy");
				c.mDestroyed = true;
				Forget(c);
			}
			go.transform.parent = null;
			go.mDestroyed = true;
			mObjects.Remove(go);
		}

		private static void Forget(Component _component)
		{
			mTimers.RemoveAll(t => t.mTarget == (object)_component);
			mRoutines.RemoveAll(r => r.mOwner == (object)_component);
		}

		internal static void Schedule(MonoBehaviour _target, string _method, float _time, float _repeat)
		{
			mTimers.Add(new Timer { mTarget = _target, mMethod = _method, mDue = Time.time + _time, mRepeat = _repeat });
		}

		internal static void CancelInvoke(MonoBehaviour _target, string _method)
		{
			mTimers.RemoveAll(t => t.mTarget == (object)_target && (_method == null || t.mMethod == _method));
		}

		internal static bool IsInvoking(MonoBehaviour _target, string _method)
		{
			return mTimers.Any(t => t.mTarget == (object)_target && t.mMethod == _method);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour _owner, IEnumerator _body)
		{
			if (_body == null)
				return null;
			Routine routine = new Routine { mOwner = _owner, mBody = _body };
			mRoutines.Add(routine);
			Advance(routine);
			return new Coroutine();
		}

		private static void Advance(Routine _routine)
		{
			bool more;
			try
			{
				more = _routine.mBody.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e, _routine.mOwner, "coroutine");
				more = false;
			}
			if (!more)
				mRoutines.Remove(_routine);
		}

		/// <summary>Calls a lifecycle or timed method by name; an exception is logged and the frame goes on.</summary>
		internal static object Call(MonoBehaviour _target, string _method)
		{
			MethodInfo method = FindMethod(_target.GetType(), _method, false, null);
			if (method == null)
			{
				if (_method != "Awake" && _method != "Start" && _method != "Update" && _method != "OnEnable" && _method != "OnDisable" && _method != "OnDestroy")
					Log.Add("Trying to Invoke method: " + _target.GetType().Name + "." + _method + " couldn't be called.");
				return null;
			}
			try
			{
				return method.Invoke(_target, Arguments(method, false, null));
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException, _target, _method);
				return null;
			}
		}

		public static void LogException(Exception _e, object _target, string _where)
		{
			Log.Add("Exception in " + _target.GetType().Name + "." + _where + ": " + _e.GetType().Name + ": " + _e.Message);
		}

		/// <summary>SendMessage: every component of the object that has the method; a method with no
		/// parameter is called even when an argument is given.</summary>
		internal static void Send(GameObject _object, string _method, bool _hasValue, object _value)
		{
			if (!_object.activeInHierarchy)
				return;
			bool received = false;
			foreach (Component c in _object.mComponents.ToList())
			{
				if (!(c is MonoBehaviour) || c.mDestroyed)
					continue;
				MethodInfo method = FindMethod(c.GetType(), _method, _hasValue, _value);
				if (method == null)
					continue;
				received = true;
				try
				{
					method.Invoke(c, Arguments(method, _hasValue, _value));
				}
				catch (TargetInvocationException e)
				{
					ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				}
			}
			if (!received)
				Log.Add("SendMessage " + _method + " has no receiver on " + _object.name);
		}

		private static readonly Dictionary<(Type, string), MethodInfo> mPlainMethods = new Dictionary<(Type, string), MethodInfo>();

		private static MethodInfo FindMethod(Type _type, string _name, bool _hasValue, object _value)
		{
			MethodInfo found;
			if (!_hasValue && mPlainMethods.TryGetValue((_type, _name), out found))
				return found;
			found = Lookup(_type, _name, _hasValue, _value);
			if (!_hasValue)
				mPlainMethods[(_type, _name)] = found;
			return found;
		}

		private static MethodInfo Lookup(Type _type, string _name, bool _hasValue, object _value)
		{
			MethodInfo fallback = null;
			for (Type t = _type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != _name)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					int required = ps.Count(p => !p.IsOptional);
					if (_hasValue && ps.Length >= 1 && required <= 1 && (_value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(_value)))
						return m;
					if (required == 0)
						fallback = fallback ?? m;
				}
			}
			return fallback;
		}

		private static object[] Arguments(MethodInfo _method, bool _hasValue, object _value)
		{
			ParameterInfo[] ps = _method.GetParameters();
			object[] args = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				args[i] = ps[i].IsOptional ? ps[i].DefaultValue : null;
			if (_hasValue && ps.Length >= 1 && (_value == null || ps[0].ParameterType.IsInstanceOfType(_value)))
				args[0] = _value;
			return args;
		}
	}
}
