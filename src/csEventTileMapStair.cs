using UnityEngine;

public class csEventTileMapStair : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	    // Starts the stair background sound.
	    csBGMManager.GetInstance().PlayBGM("BGS_Stair_dark");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
