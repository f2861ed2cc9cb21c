using UnityEngine;

/// <summary>
/// Scripted monster (floor 5's staged encounters, the family of map 8-4): MoveAndShowDirection
/// plays the direction trigger on mAnimator, walks straight to the tile of the current map at
/// mSpeed, and on arrival sends CharacterMoveDone(tag) to the listener, as csCharacterNav does for
/// the heroine.
/// </summary>
public class csMonsterNavAni : MonoBehaviour
{
	public Animator mAnimator;

	private GameObject mTargetTile;
	private GameObject mListener;
	private string mTag = string.Empty;
	private float mSpeed = 1.0f;

	void Start()
	{
	}

	void Update()
	{
		if ( mTargetTile == null )
			return;

		Vector2 target = mTargetTile.transform.position;
		transform.position = Vector2.MoveTowards( transform.position, target, Time.deltaTime * mSpeed );

		if ( transform.position.x == target.x && transform.position.y == target.y )
		{
			mTargetTile = null;

			if ( mListener != null )
			{
				mListener.SendMessage( "CharacterMoveDone", mTag );
			}
		}
	}

	public void SetStartPositionTile(GameObject _tile)
	{
		transform.position = _tile.transform.position;
	}

	/// <summary>
	/// _tile is a tile index of the current map (csPlayGameController.mMapContainer).
	/// </summary>
	public void MoveAndShowDirection(Vector2 _tile, string _direction, GameObject _listener, string _tag)
	{
		csPlayGameController playController = GameObject.Find("PlayGameController").GetComponent<csPlayGameController>();
		csTileController tileController = playController.mMapContainer.GetComponent<csTileController>();

		mTargetTile = tileController.GetGameObjectIndex( (int)_tile.x, (int)_tile.y );
		mListener = _listener;
		mTag = _tag;

		mAnimator.SetTrigger( _direction );
	}
}
