/*
 * Plays this cover's enable, disable and ending animations through Animator triggers and reports
 * each finished enable or disable to a GameObject listener by SendMessage. ShowHideAnimation and
 * DisableAnimation share the single mListener field, so starting one replaces the other's
 * listener. An empty tag sends the plain AnimationDone message, and any other tag sends the
 * DoneTag message with the tag as its argument. mAnimator is fetched in Start, so triggers fired
 * before Start has run find no Animator.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Cover under the UI with separate tags for enable and disable; each completion clears its
/// listener before sending.
/// </summary>
public class csBlackCoverUnderUIComponent : MonoBehaviour {
	public csPlayGameController mController;
	public Animator mAnimator;
	public GameObject mListener;
	public GameObject mWhiteCover;
	public GameObject mLabelObject;
	
	
	public string mListenerEnableTag = string.Empty;
	public string mListenerDisableTag = string.Empty;
	
	// Use this for initialization
	void Start () 
	{
		mAnimator = gameObject.GetComponent<Animator>();	
		
	}
	
	public void ShowHideAnimation(GameObject _listener = null,string _listenerTag = "")
	{
		mListener = _listener;
		mListenerEnableTag = _listenerTag;
		mAnimator.SetTrigger("enable");
	}
	
	public void HideAnimationDone()
	{
		// Casting a UnityEngine.Object to bool gives false both for null and for a destroyed
		// object, so a listener destroyed during the animation gets no message.
		if(false != (bool)mListener)
		{
			// Cleared before sending, so a handler that chains DisableAnimation keeps its listener.
			GameObject tListener = mListener;
			string tTag = mListenerEnableTag;
			mListener = null;
			mListenerEnableTag = string.Empty;
			
			if(tTag == string.Empty)
			{
				tListener.SendMessage("BlackCoverEnableAnimationDone");	
			}
			else
			{
				tListener.SendMessage("BlackCoverEnableAnimationDoneTag",tTag);
			}
		}
	}
	
	public void DisableAnimation(GameObject _listener = null,string _listenerTag = "")
	{
		mLabelObject.SetActive(false);
		mListenerDisableTag = _listenerTag;
		mListener = _listener;
		mAnimator.SetTrigger("disable");
	}
	
	public void DisableAnimationDone()
	{
		if(false != (bool)mListener)
		{
			GameObject tListener = mListener;
			string tTag = mListenerDisableTag;
			mListener = null;
			mListenerDisableTag = string.Empty;
			
			if(tTag == string.Empty)
			{
				tListener.SendMessage("BlackCoverDisableAnimationDone");	
			}
			else
			{
				tListener.SendMessage("BlackCoverDisableAnimationDoneTag",tTag);
			}
		}
	}
	
	
	
	/// <summary>
	/// The ending starts enable_end on this cover and enable on mWhiteCover in the same call and
	/// shows the label with the first text; LabelMentChanage swaps in the second text.
	/// </summary>
	public void ShowBrightEndingAnimation(GameObject _listener = null)
	{
		mLabelObject.SetActive(true);
		UILabel uiLabel = mLabelObject.GetComponent<UILabel>();
		uiLabel.text = LO.SysString("sys_event_script_type_1");
		
		mListener = _listener;
		mAnimator.SetTrigger("enable_end");
		
		Animator whiteAnimator = mWhiteCover.GetComponent<Animator>();
		whiteAnimator.SetTrigger("enable");
	}
	
	public void LabelMentChanage()
	{
		UILabel uiLabel = mLabelObject.GetComponent<UILabel>();
		uiLabel.text = LO.SysString("sys_event_script_type_2");
	}
}
