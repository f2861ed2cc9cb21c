/*
 * A trap door: StartCustomEvent fires the door's kill trigger and a sting sound, and
 * DispatchAnimationEvent kills the player with die_PIERCE and disables and hides the keypad.
 */
using UnityEngine;

public class csEvent_1_1_door : MonoBehaviour {

	public GameObject mDoorObject;

	public GameObject mPlayerObject;

	void Start () {
		
	}

	void Update () {

	}

	public void StartCustomEvent( string _option )
	{
		Animator mAnimator = mDoorObject.GetComponent<Animator>();
		
		if( mAnimator != null )
		{
			mAnimator.SetTrigger( "kill" );

			AudioController.Play( "sound_1_06_sting" );
		}
		
		// Scheduled even when the door has no Animator, and it reaches an empty method.
		Invoke( "ShowPlayerDeathView", 2f );
	}

	public void ShowPlayerDeathView()
	{
	}

	public void DispatchAnimationEvent()
	{
		GameObject mCurrentController = GameObject.Find( "PlayGameController" );
		csPlayGameController mGController = mCurrentController.GetComponent<csPlayGameController>();
		
		csCharacterController mPlayerController = mGController.mPlayerObject.GetComponent<csCharacterController>();
		
		mPlayerController.CharacterDie( "die_PIERCE", 0.5f );

		mGController.SettingEnableKeyPad( false );
		mGController.HideKeyPad();	
	}
	
}
