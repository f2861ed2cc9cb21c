// The start's part of the editor: it builds objects with the components and fields that the scripts
// look up, and stands in for NGUI's buttons (a button calls a method on its target, as the editor wires it).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GameHost
{
	public static class Ui
	{
		private static readonly Dictionary<GameObject, (GameObject target, string method, string arg)> mButtons = new Dictionary<GameObject, (GameObject, string, string)>();

		public static GameObject Make(string _name, Transform _parent = null, bool _active = true)
		{
			GameObject go = new GameObject(_name);
			if (_parent != null)
				go.transform.parent = _parent;
			if (!_active)
				go.SetActive(false);
			return go;
		}

		public static T Add<T>(GameObject _object) where T : Component, new()
		{
			return _object.AddComponent<T>();
		}

		public static UILabel Label(string _name, Transform _parent)
		{
			return Make(_name, _parent).AddComponent<UILabel>();
		}

		/// <summary>A button object: a tap calls _method (with _arg) on _target.</summary>
		public static GameObject Button(string _name, Transform _parent, GameObject _target, string _method, string _arg = null)
		{
			GameObject go = Make(_name, _parent);
			go.AddComponent<BoxCollider>();
			mButtons[go] = (_target, _method, _arg);
			return go;
		}

		public static void Bind(GameObject _button, GameObject _target, string _method, string _arg = null)
		{
			if (_button.GetComponent<BoxCollider>() == null)
				_button.AddComponent<BoxCollider>();
			mButtons[_button] = (_target, _method, _arg);
		}

		public static bool IsButton(GameObject _object)
		{
			return mButtons.ContainsKey(_object);
		}

		public static void Reset()
		{
			mButtons.Clear();
		}

		/// <summary>Taps the n-th visible button of that name; refused while hidden, disabled or covered.</summary>
		public static string Tap(string _name, int _nth = 0)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in EngineHost.Objects)
				if (go.name == _name && go.activeInHierarchy && mButtons.ContainsKey(go))
					found.Add(go);
			if (found.Count <= _nth)
				return "no visible button '" + _name + "'";
			GameObject button = found[_nth];
			for (Transform t = button.transform; t != null; t = t.parent)
				if (t.gameObject.collider != null && !t.gameObject.collider.enabled)
					return "button '" + _name + "' is disabled";
			foreach (GameObject go in EngineHost.Objects)
				if (go.activeInHierarchy && go.name.StartsWith("BlackCover") && go.collider != null && go.collider.enabled)
					return "the screen is covered";
			(GameObject target, string method, string arg) wiring = mButtons[button];
			try
			{
				if (wiring.arg == null)
					wiring.target.SendMessage(wiring.method);
				else
					wiring.target.SendMessage(wiring.method, wiring.arg);
			}
			catch (Exception e)
			{
				EngineHost.LogException(e, button, wiring.method);
			}
			return null;
		}
	}
}
