/*
 * Drives a full-screen cover through Animator triggers. ShowAnimation and ShowWhiteAnimation pick
 * the black or white sprite, enable the collider so input behind the cover is blocked, and fire
 * EnableCover; HideAnimation fires DisableCover. The Done methods report each finish to
 * csPlayGameController. The collider stays on until HideAnimationDone or FadeAnimationDone turns
 * it off.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class csBlackCoverComponent : MonoBehaviour {
	public csPlayGameController mController;
	public Animator mAnimator;
	public GameObject mListener;
	
	// Use this for initialization
	void Start () 
	{
		mAnimator = gameObject.GetComponent<Animator>();	
		mAnimator.SetTrigger("StartEnable");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	public void ShowWhiteAnimation()
	{
		UISprite uiSprite = gameObject.GetComponent<UISprite>();
		uiSprite.spriteName = "white_cover";
		
		gameObject.collider.enabled = true;
		mAnimator.SetTrigger("EnableCover");
		
	}
	
	public void ShowAnimation()
	{
		UISprite uiSprite = gameObject.GetComponent<UISprite>();
		uiSprite.spriteName = "black_cover";
		
		gameObject.collider.enabled = true;
		mAnimator.SetTrigger("EnableCover");
		
	}
	
	public void HideAnimation()
	{
		Animator animator = gameObject.GetComponent<Animator>();
		animator.SetTrigger("DisableCover");
		
		
	}
	
	
	public void ShowAnimationDone()
	{
		mController.BlackCoverEnableDone();
	}
	
	public void HideAnimationDone()
	{		
		gameObject.collider.enabled = false;
		mController.BlackCoverDisableDone();
	}
	
	public void PlayFadeAnimation(GameObject _listener = null)
	{
		// The listener is optional; FadeAnimationDone sends it FadeAnimationDone once and then
		// clears it, so each fade notifies at most one listener.
		mListener = _listener;
		gameObject.collider.enabled = true;
		mAnimator.SetTrigger("FadeEventCover");
	}
	
	public void FadeAnimationDone()
	{
		gameObject.collider.enabled = false;
		if(null != mListener)
		{
			mListener.SendMessage("FadeAnimationDone");
			mListener = null;		
		}
	}
}
