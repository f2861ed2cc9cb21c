using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

/// <summary>
/// Scales to the screen relative to 800x480 every frame; for example 1600x960 gives scale (2,2,1).
/// </summary>
public class csMobileResolution_Default : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		int currentWidth = Screen.width;
		int currentHeight = Screen.height;
		
		float width = currentWidth / 800f;
		float height = currentHeight / 480f;
		transform.localScale = new Vector3(width,height,1f);
	}
}
