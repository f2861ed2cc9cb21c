/*
 * Decides whether a map area is lit from two stored candle event flags. Start caches the play and
 * info controllers and then calls RefreshedTileMapState, which can be called again later to
 * re-check. When both candle flags are set, shadow is turned off, three shadow tiles are hidden,
 * the blocking tile becomes walkable, and a brightening sound plays once.
 */
using UnityEngine;

public class csEventTileMap_1_10 : MonoBehaviour
{
    public GameObject mShadowTile1;
    public GameObject mShadowTile2;
    public GameObject mShadowTile3;
    public GameObject mShadowBlock;
	public GameObject mEventSoup;
	public Animator mSoupAnimator;
	
	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;
	// Use this for initialization
	void Start ()
	{
	    mPlayObject = GameObject.Find("PlayGameController");
	    mPlayController = mPlayObject.GetComponent<csPlayGameController>();
        mInfoController = mPlayObject.GetComponent<csGameInfoController>(); 
	    RefreshedTileMapState();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void RefreshedTileMapState()
	{
	    GameObject playGameObject = GameObject.Find("PlayGameController");
        csGameInfoController gameInfoController = playGameObject.GetComponent<csGameInfoController>();
        
        string result1 = gameInfoController.GetStringData("Event_1_10_soup_1");
        string result2 = gameInfoController.GetStringData("Event_1_10_candle_1");
        string result3 = gameInfoController.GetStringData("Event_1_10_candle_2");
        
        // If either candle flag is empty, shadow stays on; this branch does not re-show the tiles
        // or re-block the tile.
        if(result2 == string.Empty || result3 == string.Empty)
        {
            csPlayGameController controller = playGameObject.GetComponent<csPlayGameController>();
            controller.SetEnableShadow(true);
        }
        else
        {
            csPlayGameController controller = playGameObject.GetComponent<csPlayGameController>();
            controller.SetEnableShadow(false);
            
	        mShadowTile1.SetActive(false);
	        mShadowTile2.SetActive(false);
	        mShadowTile3.SetActive(false);
	        
            csTileInfo tileInfo = mShadowBlock.GetComponent<csTileInfo>();
            tileInfo.mEnableMove = true;
            
            // The stored played flag limits the sound to the first refresh that finds both candles
            // lit, even when the refresh runs many times.
            string eventValue = mInfoController.GetStringData("Event_Sound_1_10_Played");
            if(eventValue == string.Empty)
            {
                mInfoController.SetStringData("Event_Sound_1_10_Played", "Y");
                AudioController.Play("sound_1_58_bright");
            }
        }
	}
}
