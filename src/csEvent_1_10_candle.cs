/*
 * Shows a pair of candlestick sprites lit or unlit from a saved flag keyed by mCandleIndex, and
 * lets the player light them with the item_1_6_light_out item. ItemUseForTileObject spends one
 * item, sets the flag to Y, asks the current map to refresh, then redraws the sprites;
 * StartCustomEvent only reports the state in a popup. Each method finds PlayGameController by name
 * on every call.
 */
using UnityEngine;

public class csEvent_1_10_candle : MonoBehaviour {
	public GameObject mCandleObject1;
	public GameObject mCandleObject2;

	/// <summary>
	/// Suffix of the save key, so the default key is Event_1_10_candle_1; candle pairs need
	/// different indexes to keep separate state.
	/// </summary>
	public string mCandleIndex = "1";

	void Start () {
		RefreshCandleState();
	}

	void Update () {

	}

	public void RefreshCandleState()
	{
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		csGameInfoController mGController = mCurrentController.GetComponent<csGameInfoController>();
		
		string mCandleState = mGController.GetStringData("Event_1_10_candle_" + mCandleIndex);

		// Any non-empty value draws the lit sprites, while StartCustomEvent tests for exactly Y.
		if( mCandleState == string.Empty )
		{
			SpriteRenderer mRenderer1 = mCandleObject1.GetComponent<SpriteRenderer>();
			SpriteRenderer mRenderer2 = mCandleObject2.GetComponent<SpriteRenderer>();

			mRenderer1.sprite = Resources.Load("images/object/diner_candlestick_1_off", typeof(Sprite)) as Sprite;
			mRenderer2.sprite = Resources.Load("images/object/diner_candlestick_2_off", typeof(Sprite)) as Sprite;
		}
		else
		{
			SpriteRenderer mRenderer1 = mCandleObject1.GetComponent<SpriteRenderer>();
			SpriteRenderer mRenderer2 = mCandleObject2.GetComponent<SpriteRenderer>();
			
			mRenderer1.sprite = Resources.Load("images/object/diner_candlestick_1_on", typeof(Sprite)) as Sprite;
			mRenderer2.sprite = Resources.Load("images/object/diner_candlestick_2_on", typeof(Sprite)) as Sprite;
		}
	}

	public void StartCustomEvent( string _option )
	{
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		csPlayGameController mController = mCurrentController.GetComponent<csPlayGameController>();
		
		csGameInfoController mGController = mCurrentController.GetComponent<csGameInfoController>();
		
		string mCandleState = mGController.GetStringData("Event_1_10_candle_" + mCandleIndex);

		if( mCandleState == "Y" )
		{
			mController.ShowMessagePopup( LO.String("event_object_romantic_candlestick"), null, string.Empty );			
		}
		else
		{
			mController.ShowMessagePopup( LO.String("event_object_off_candlestick"), null, string.Empty );			
		}
	}	

	public void ItemUseForTileObject( string _key )
	{
		if( _key == "item_1_6_light_out" )
		{
			GameObject mCurrentController = GameObject.Find( "PlayGameController" );
			
			csGameInfoController mGController = mCurrentController.GetComponent<csGameInfoController>();
			
			string mCandleState = mGController.GetStringData("Event_1_10_candle_" + mCandleIndex);
			
			// Lighting happens once: with the flag set, the item is kept and only the sprites are
			// redrawn.
			if( mCandleState == string.Empty )
			{
				AudioController.Play( "sound_1_57_Match" );
				
				string mLeftCount = mGController.SubItemCount( _key, "1" );
				Debug.Log( "ItemUserForTileObject:" + mLeftCount );
				
				mGController.SetStringData( "Event_1_10_candle_" + mCandleIndex, "Y" );
				
				// Runs after the flag is written, so the refresh sees the new value.
				RefreshedTileMapState();
			}
			
			RefreshCandleState();
		}		
	}

	public void RefreshedTileMapState()
	{
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		csPlayGameController mGController = mCurrentController.GetComponent<csPlayGameController>();
		
		GameObject mCurrentTileMap = mGController.mMapContainer;
		
		//맵에게 리 프레쉬 하게 한다.
		if( mCurrentTileMap != null )
		{		
			mCurrentTileMap.SendMessage("RefreshedTileMapState");
		}
	}
}
