/*
 * Forwards steps of the devil animation to the 4_11 tile map. One method sets the sprite's sorting
 * order to 9, and the other two report "1" or "2" through DevilAnimationDone.
 */
using UnityEngine;

public class csEvent_4_11_devil : MonoBehaviour {

	public csEventTileMap_4_11	mTileController					= null;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	

	public void EventChangeSpriteOrder()
	{
		SpriteRenderer lSprite = gameObject.GetComponent<SpriteRenderer>();
		lSprite.sortingOrder = 9;
	}

	public void EventAnimationType1()
	{
		mTileController.DevilAnimationDone("1");
	}

	public void EventAnimationType2()
	{
		mTileController.DevilAnimationDone("2");
	}


}
