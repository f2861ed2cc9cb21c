using UnityEngine;

public class csEventTileMap_1_3 : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        // Starts the floor music.
        csBGMManager.GetInstance().PlayBGM("BGM_floor_1");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void SettingDoneListener()
	{
	}
}
