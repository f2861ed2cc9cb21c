using UnityEngine;

/// <summary>
/// Event script for map 5-16, where 5-2's cherry trees send her with the way back kept: once the
/// map is ready she is taken back to the room she came from.
/// </summary>
public class csEventTileMap_5_16 : MonoBehaviour
{
	private csPlayGameController		mPlayController;

	// Use this for initialization
	void Start ()
	{
		GameObject playObject = GameObject.Find("PlayGameController");
		mPlayController = playObject.GetComponent<csPlayGameController>();
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void SettingDoneListener()
	{
		mPlayController.CurrentLoadMap();
	}
}
