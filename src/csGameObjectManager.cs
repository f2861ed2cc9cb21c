using UnityEngine;

/// <summary>
/// Builds new instances of the prefabs under Resources/Prefabs by name.
/// </summary>
public class csGameObjectManager
{
	public static csGameObjectManager _instance = null;

	public static csGameObjectManager GetInstance()
	{
		if(_instance == null)
		{
			_instance = new csGameObjectManager();
		}
		return _instance;
	}

	// Each call gives a new independent object; null (and a warning) for an unknown name.
	public GameObject GetGameObjectFromPrefabString(string _name)
	{
		GameObject prefab = Resources.Load("Prefabs/" + _name, typeof(GameObject)) as GameObject;
		if(prefab == null)
		{
			Debug.LogWarning("csGameObjectManager: no prefab " + _name);
			return null;
		}
		return Object.Instantiate(prefab) as GameObject;
	}
}
