// Stand-in for the Unity engine (UnityEngine): not the engine, a plain replacement written from the
// game's scripts, so that they build and run without Unity. Objects, components and the lifecycle.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool mDestroyed;

		public static implicit operator bool(Object _object)
		{
			return !ReferenceEquals(_object, null) && !_object.mDestroyed;
		}

		public static bool operator ==(Object _a, Object _b)
		{
			bool aNull = !_a;
			bool bNull = !_b;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(_a, _b);
		}

		public static bool operator !=(Object _a, Object _b)
		{
			return !(_a == _b);
		}

		/// <summary>
		/// Equality here is reference identity only, so a destroyed object is not Equals(null),
		/// unlike Unity, whose Equals treats a destroyed object as null just as == does.
		/// </summary>
		public override bool Equals(object _other)
		{
			return ReferenceEquals(this, _other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static void Destroy(Object _object)
		{
			EngineHost.DestroyLater(_object);
		}

		public static void DontDestroyOnLoad(Object _object)
		{
			GameObject go = _object as GameObject ?? (_object as Component)?.gameObject;
			if (go != null)
				go.transform.Root().gameObject.mKeepOnLoad = true;
		}

		/// <summary>
		/// Only a prefab handle with a builder works here, and it runs the builder instead of
		/// copying, so the result keeps the builder's name; Unity clones any object and adds
		/// (Clone) to the name, where this throws NotSupportedException.
		/// </summary>
		public static Object Instantiate(Object _original)
		{
			GameObject prefab = _original as GameObject;
			if (prefab != null && prefab.mPrefabBuilder != null)
				return prefab.mPrefabBuilder();
			throw new NotSupportedException("the stand-in instantiates registered prefabs only");
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal bool mActiveSelf = true;
		internal bool mKeepOnLoad;
		internal Func<GameObject> mPrefabBuilder;
		private readonly Transform mTransform;

		public GameObject() : this("New Game Object") { }

		public GameObject(string _name) : this(_name, true) { }

		internal GameObject(string _name, bool _inScene)
		{
			name = _name;
			mTransform = new Transform();
			mTransform.mGameObject = this;
			mComponents.Add(mTransform);
			if (_inScene)
				EngineHost.Register(this);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActiveSelf; } }
		public bool activeInHierarchy
		{
			get { return !mDestroyed && mActiveSelf && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type _type)
		{
			Component component = (Component)Activator.CreateInstance(_type);
			component.mGameObject = this;
			mComponents.Add(component);
			if (activeInHierarchy)
				component.EngineActivate();
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in mComponents)
				if (c is T t && !c.mDestroyed)
					return t;
			return default(T);
		}

		public Component GetComponent(Type _type)
		{
			foreach (Component c in mComponents)
				if (_type.IsInstanceOfType(c) && !c.mDestroyed)
					return c;
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> list = new List<T>();
			foreach (Component c in mComponents)
				if (c is T t && !c.mDestroyed)
					list.Add(t);
			return list.ToArray();
		}

		public void SetActive(bool _value)
		{
			if (mActiveSelf == _value)
				return;
			bool before = activeInHierarchy;
			mActiveSelf = _value;
			EngineHost.ActivityChanged(this, before);
		}

		public static GameObject Find(string _name)
		{
			return EngineHost.Find(_name);
		}

		public void SendMessage(string _method)
		{
			EngineHost.Send(this, _method, false, null);
		}

		public void SendMessage(string _method, object _value)
		{
			EngineHost.Send(this, _method, true, _value);
		}
	}

	public class Component : Object
	{
		internal GameObject mGameObject;

		public GameObject gameObject { get { return mGameObject; } }
		public Transform transform { get { return mGameObject.transform; } }
		public Collider collider { get { return mGameObject.collider; } }
		public Renderer renderer { get { return mGameObject.renderer; } }
		public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }

		public T GetComponent<T>()
		{
			return mGameObject.GetComponent<T>();
		}

		public Component GetComponent(Type _type)
		{
			return mGameObject.GetComponent(_type);
		}

		public void SendMessage(string _method)
		{
			mGameObject.SendMessage(_method);
		}

		public void SendMessage(string _method, object _value)
		{
			mGameObject.SendMessage(_method, _value);
		}

		// Called when the component's object becomes active (or the component is added to an active one).
		internal virtual void EngineActivate() { }
		internal virtual void EngineDeactivate() { }
	}

	public class Behaviour : Component
	{
		private bool mEnabled = true;

		public bool enabled
		{
			get { return mEnabled; }
			set
			{
				if (mEnabled == value)
					return;
				mEnabled = value;
				if (gameObject != null && gameObject.activeInHierarchy)
				{
					if (value)
						EngineEnable();
					else
						EngineDisable();
				}
			}
		}

		internal override void EngineActivate()
		{
			if (mEnabled)
				EngineEnable();
		}

		internal override void EngineDeactivate()
		{
			if (mEnabled)
				EngineDisable();
		}

		internal virtual void EngineEnable() { }
		internal virtual void EngineDisable() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool mAwoken;
		internal bool mStarted;

		internal override void EngineActivate()
		{
			if (!mAwoken)
			{
				mAwoken = true;
				EngineHost.Call(this, "Awake");
			}
			base.EngineActivate();
		}

		internal override void EngineEnable()
		{
			EngineHost.Call(this, "OnEnable");
		}

		internal override void EngineDisable()
		{
			EngineHost.Call(this, "OnDisable");
		}

		public void Invoke(string _method, float _time)
		{
			EngineHost.Schedule(this, _method, _time, -1f);
		}

		public void InvokeRepeating(string _method, float _time, float _repeatRate)
		{
			EngineHost.Schedule(this, _method, _time, _repeatRate);
		}

		public void CancelInvoke()
		{
			EngineHost.CancelInvoke(this, null);
		}

		public void CancelInvoke(string _method)
		{
			EngineHost.CancelInvoke(this, _method);
		}

		public bool IsInvoking(string _method)
		{
			return EngineHost.IsInvoking(this, _method);
		}

		public Coroutine StartCoroutine(string _method)
		{
			return EngineHost.StartCoroutine(this, EngineHost.Call(this, _method) as System.Collections.IEnumerator);
		}

		public Coroutine StartCoroutine(System.Collections.IEnumerator _routine)
		{
			return EngineHost.StartCoroutine(this, _routine);
		}
	}

	public class Coroutine
	{
	}

	public class Transform : Component
	{
		private Transform mParent;
		internal readonly List<Transform> mChildren = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);

		public Vector3 position
		{
			// The world position is the parent's position plus localPosition, ignoring scale and
			// rotation, unlike Unity, which applies the parent's scale and rotation.
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		// Like Unity, a new parent keeps the object's world position.
		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent == value)
					return;
				bool before = gameObject.activeInHierarchy;
				Vector3 world = position;
				if (mParent != null)
					mParent.mChildren.Remove(this);
				mParent = value;
				if (mParent != null)
					mParent.mChildren.Add(this);
				position = world;
				EngineHost.ActivityChanged(gameObject, before);
			}
		}

		public int childCount { get { return mChildren.Count; } }

		public Transform GetChild(int _index)
		{
			return mChildren[_index];
		}

		public void DetachChildren()
		{
			foreach (Transform child in mChildren.ToArray())
				child.parent = null;
		}

		internal Transform Root()
		{
			Transform t = this;
			while (t.mParent != null)
				t = t.mParent;
			return t;
		}
	}
}
