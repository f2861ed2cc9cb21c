/*
 * Controls a mouse that guards a tile. Its state is kept in the shared string store under
 * "Event_1_4_mouse": an empty value means the mouse is present and blocks the tile, and any other
 * value means it is gone. Each touch counts up toward an attack. Using one of the two cheese items
 * fires either an attack or a death animation, and the chosen mode is kept in mAnimationMode.
 * DispatchAnimationEvent later acts on that mode, either killing the player or recording the mouse
 * as dead and opening the tile.
 */
using UnityEngine;

public class csEvent_1_4_mouse : MonoBehaviour {

	public GameObject mMonsterMouse;
	/// <summary>
	/// Set to "Attack" or "Die" whenever a trigger is fired. While it is still empty,
	/// DispatchAnimationEvent does nothing.
	/// </summary>
	private string mAnimationMode = string.Empty;

	public void Start()
	{
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		csGameInfoController infoController = gameControllerObject.GetComponent<csGameInfoController> ();

		string isLiveMouse = infoController.GetStringData ("Event_1_4_mouse");
		csTileInfo tileInfo =  gameObject.GetComponent<csTileInfo>();

		if (isLiveMouse == string.Empty) {
			Debug.Log(gameObject.name + "NULL");
			tileInfo.mEnableMove = false;
			mMonsterMouse.SetActive(true);
		} else {
			Debug.Log(gameObject.name + "NOT NULL");
			tileInfo.mEnableMove = true;
			tileInfo.mHaveEvent = false;
			mMonsterMouse.SetActive(false);
		}
	}

	public void RefreshEventObjectState()
	{
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");
		csGameInfoController infoController = gameControllerObject.GetComponent<csGameInfoController> ();
		
		string isLiveMouse = infoController.GetStringData ("Event_1_4_mouse");
		csTileInfo tileInfo =  gameObject.GetComponent<csTileInfo>();
		
		// Uses the same empty-means-present test as Start, but only the move flag is updated; the
		// mouse object's visibility is left as it is.
		if (isLiveMouse == string.Empty) {
			tileInfo.mEnableMove = false;
		} else {
			tileInfo.mEnableMove = true;
		}
	}

	public void ItemUseForTileObject( string _key )
	{
		if (_key == "item_1_12_fresh_chease") {
			Animator objectAI = mMonsterMouse.GetComponent<Animator>();
			objectAI.SetTrigger("Attack");
			
			mAnimationMode = "Attack";
			
			GameObject gameControllerObject = GameObject.Find ("PlayGameController");
			csGameInfoController infoController = gameControllerObject.GetComponent<csGameInfoController> ();
			
			// Each cheese use consumes one of that item, whichever outcome it causes.
			infoController.SubItemCount (_key ,"1" );
			
		} else if (_key == "item_1_12_rot_chease") {
				
				Animator objectAI = mMonsterMouse.GetComponent<Animator>();
				objectAI.SetTrigger("Die");

				mAnimationMode = "Die";
				
				GameObject gameControllerObject = GameObject.Find ("PlayGameController");
				csGameInfoController infoController = gameControllerObject.GetComponent<csGameInfoController> ();
				
				infoController.SubItemCount (_key ,"1" );


		} else {
			
		}
	}

	// when Touch Event
	public void StartCustomEvent()
	{
		GameObject gameControllerObject = GameObject.Find ("PlayGameController");

		csPlayGameController playController = gameControllerObject.GetComponent<csPlayGameController> ();

		csGameInfoController infoController = gameControllerObject.GetComponent<csGameInfoController> ();
		// The touch counter is kept in the info store as text. Example: an empty value becomes 0
		// and is saved as 1. After the third touch the stored value is 3, so the fourth touch
		// fires the attack.
		string ask = infoController.GetStringData ("Event_1_4_mouse_try_ask");

		if (ask == string.Empty) { 
			ask = "0";
		}

		int nextAsk = int.Parse (ask);

		if (nextAsk >= 3) {

			Debug.Log ("mouse Attack");

			Animator objectAI = mMonsterMouse.GetComponent<Animator> ();

			objectAI.SetTrigger ("AttackDefault");
			
			mAnimationMode = "Attack";
		} else {
			nextAsk ++;
			infoController.SetStringData ("Event_1_4_mouse_try_ask" , nextAsk.ToString());
		}
	}

	/// <summary>
	/// Acts on the mode stored by the last trigger. "Attack" kills the player with a 0.5 delay
	/// argument. "Die" writes "Y" under Event_1_4_mouse, so later Start and RefreshEventObjectState
	/// calls treat the mouse as gone, and it also makes the tile walkable right away.
	/// </summary>
	public void DispatchAnimationEvent()
	{
		Debug.Log (mAnimationMode);

		if (mAnimationMode == "Attack") {

			GameObject gameControllerObject = GameObject.Find ("PlayGameController");
			csPlayGameController playController = gameControllerObject.GetComponent<csPlayGameController>();
						
			csCharacterController charCtrl =  playController.mPlayerObject.GetComponent<csCharacterController>();
			charCtrl.CharacterDie("Default", 0.5f);

		} else if (mAnimationMode == "Die") {

			GameObject gameControllerObject = GameObject.Find ("PlayGameController");
			csGameInfoController infoController = gameControllerObject.GetComponent<csGameInfoController> ();
			infoController.SetStringData( "Event_1_4_mouse" , "Y");

			csTileInfo tileInfo =  gameObject.GetComponent<csTileInfo>();
			tileInfo.mEnableMove = true;
		}

	}

}
