/*
 * Story slideshow: each StoryData supplies an atlas, an image and text, and each press moves to
 * the next page while the text is typed every 0.04 seconds. Two sprite objects take turns: the new
 * image is loaded into the one not showing, and mSpriteObject2's Animator gets "type1" or "type2"
 * to switch. When the pages run out, the popup hides, the play keypad returns and the listener
 * gets StoryPopupClose.
 */
using UnityEngine;
using System.Collections.Generic;

public class csStoryPopupController : MonoBehaviour 
{
	public UILabel						mLabel;
	public GameObject					mSpriteObject1;
	public GameObject					mSpriteObject2;

	public StoryData					mCurrentData;

	public GameObject					mListener;

	/// <summary>
	/// True when mSpriteObject1 holds the current image; flipped on each advance so the next image
	/// goes to the other object.
	/// </summary>
	private bool						mIsUsingSprite1 = true;

	public string						mCurrentString = string.Empty;

	public List<StoryData>				mDataContainer = new List<StoryData>();
	public List<string>					mMessageContainer = new List<string>();

	// Use this for initialization
	void Start () 
	{
		Animator anim = mSpriteObject2.GetComponent<Animator>();
		
		anim.SetTrigger("default");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	/// <summary>
	/// Needs a non-empty list, since index 0 is read at once.
	/// </summary>
	public void ShowUserMessagePopup(List<StoryData> _container, GameObject _listener = null)
	{
		mListener = _listener;
		mLabel.text = string.Empty;
		mDataContainer.Clear();
		for(int i = 0; i < _container.Count; ++i)
		{
			mDataContainer.Add(_container[i]);
		}
		
		mCurrentData = mDataContainer[0];

		SettingSpriteAtlas(mSpriteObject1, mCurrentData);
		mIsUsingSprite1 = true;
		mMessageContainer = mDataContainer[0].mMessageContainer;
		gameObject.SetActive(true);

		StartAnimationDone ();

		mSpriteObject2.SetActive (false);
		mSpriteObject2.SetActive (true);

		Animator anim = mSpriteObject2.GetComponent<Animator>();
		
		anim.SetTrigger("default");
	}

	public void SettingSpriteAtlas(GameObject _gameObject, StoryData _data)
	{
		UISprite sprite = _gameObject.GetComponent<UISprite>();

		// Loads the atlas from Resources under images/UI/Atlas; a missing atlas gives null.
		sprite.atlas = Resources.Load("images/UI/Atlas/" + _data.mAtlasFileName, typeof(UIAtlas)) as UIAtlas;

		sprite.spriteName = _data.mImageFileName;
	}

	public void MessageButtonAction()
	{
		// Only the first string of the current page's message list is typed.
		string goalString = mMessageContainer[0];
		
		// Same two-step press as the message popup: the first press completes the text and the
		// next one advances.
		if(goalString.Length != mLabel.text.Length)
		{
			CancelInvoke("TryToShowString");
			
			mLabel.text = goalString;
			
			return;
		}
		
		mLabel.text = string.Empty;
		
		// Each press that advances drops a whole page.
		mDataContainer.RemoveAt(0);
		
		if( mDataContainer.Count == 0)
		{
			GameObject mainController = GameObject.Find("PlayGameController");
			
			csPlayGameController playController = mainController.GetComponent<csPlayGameController>();
			
			playController.ShowKeyPad();
			
			gameObject.SetActive(false);
			
			if(mListener != null)
			{
				mListener.SendMessage("StoryPopupClose");
				
				mListener = null;
			}
		}
		else
		{
			// Played only when moving to another page, not when closing.
			AudioController.Play ("sound_0_20_hint_diary");

			mCurrentData = mDataContainer[0];

			Animator anim2 = mSpriteObject2.GetComponent<Animator>();
			if(mIsUsingSprite1)
			{
				mIsUsingSprite1 = false;

				SettingSpriteAtlas(mSpriteObject2, mCurrentData);

				anim2.SetTrigger("type2");

				Debug.Log ("Type2 : " + mCurrentData.mImageFileName);
			}
			else
			{
				mIsUsingSprite1 = true;

				SettingSpriteAtlas(mSpriteObject1, mCurrentData);
				
				anim2.SetTrigger("type1");
				
				Debug.Log ("Type1 : " + mCurrentData.mImageFileName);
			}

			mMessageContainer = mDataContainer[0].mMessageContainer;

			StartAnimationDone ();
		}
	}

	public void StartAnimationDone()
	{
		CancelInvoke("TryToShowString");
		mLabel.text = string.Empty;
		// Cancelling first keeps a single typing loop even if this is called twice.
		InvokeRepeating("TryToShowString", 0.04f, 0.04f);
	}
	
	public void TryToShowString()
	{
		if (mMessageContainer.Count > 0) {
			mCurrentString = mMessageContainer [0];
			
			string temp = mLabel.text;
			
			// This loop stops itself once the text is complete and types "[" like any other
			// character.
			if (temp.Length < mCurrentString.Length) {
				string buildString = mCurrentString.Substring (0, temp.Length + 1);
				
				mLabel.text = buildString;
			} else {
				CancelInvoke("TryToShowString");
			}		
		} else {
			CancelInvoke("TryToShowString");
		}
	}

	public void AnimationChangeImageDone_1()
	{

	}

	public void AnimationChangeImageDone_2()
	{
	}
}

/// <summary>
/// One story page: the atlas file name, the sprite name within it and its text lines.
/// </summary>
public class StoryData
{
	public string						 		mImageFileName;
	public string						 		mAtlasFileName = string.Empty;
	public List<string>							mMessageContainer = new List<string>();
}
