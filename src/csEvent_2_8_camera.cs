using UnityEngine;

/// <summary>
/// The object that the camera follows in a cut-scene (2_8's tracking object, 5_10's devil). The end
/// of its "tracking" clip goes on to 2_8's room; where no such room waits for it, nothing happens.
/// </summary>
public class csEvent_2_8_camera : MonoBehaviour {
	void Start () {
	
	}  

	void Update () {
	}

	public void EndCameraTracking()
	{
		GameObject playObject = GameObject.Find("PlayGameController");
		csEventTileMap_2_8 room = playObject.GetComponent<csPlayGameController>().mMapContainer.GetComponent<csEventTileMap_2_8>();
		if (room != null)
		{
			room.EndCameraTracking();
		}
	}
}
