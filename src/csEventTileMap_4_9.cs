using UnityEngine;

/// <summary>
/// Hammer room. Taking the hammer brings the ceiling down: the stone object's "drop" clip sends
/// StoneDrop1..5 to csEvent_4_9_stoneListener, and every stone shakes the screen. Once the hammer
/// is taken the stones lie fallen ("dropped") and the hammer's shine is gone.
/// </summary>
public class csEventTileMap_4_9 : MonoBehaviour
{
	public GameObject mStoneObject;
	public GameObject mShineObject;

	public GameObject mPlayObject;
	public csPlayGameController mPlayController;
	public csGameInfoController mInfoController;

	// Use this for initialization
	void Start ()
	{
		mPlayObject = GameObject.Find("PlayGameController");
		mPlayController = mPlayObject.GetComponent<csPlayGameController>();
		mInfoController = mPlayObject.GetComponent<csGameInfoController>();

		Animator stoneAni = mStoneObject.GetComponent<Animator>();
		bool hammerLeft = mInfoController.ItemEnableGetState("item_4_9_hammer");
		if(hammerLeft == true)
		{
			stoneAni.SetTrigger("default");
		}
		else
		{
			stoneAni.SetTrigger("dropped");
			mShineObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}

	public void StartStoneDrop()
	{
		Animator stoneAni = mStoneObject.GetComponent<Animator>();
		stoneAni.SetTrigger("drop");
	}

	public void StoneDrop(string _n)
	{
		mPlayController.ShakeScreen();
		AudioController.Play("stone_drop_effect");
	}
}
