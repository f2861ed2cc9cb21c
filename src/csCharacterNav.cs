using UnityEngine;

/// <summary>
/// Scripted walk of the heroine: one tile at a time, first along x, then along y, then she faces
/// the given direction and the listener gets CharacterMoveDone with the tag.
/// </summary>
public class csCharacterNav : MonoBehaviour
{
	public csTileController mTileController;

	private Vector2 mTargetTile;
	private string mDirection = "DOWN";
	private GameObject mListener;
	private string mTag = string.Empty;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void MoveAndShowDirection(Vector2 _tile, string _direction, GameObject _listener, string _tag)
	{
		mTargetTile = _tile;
		mDirection = _direction;
		mListener = _listener;
		mTag = _tag;

		MovingIsDone();
	}

	public void MovingIsDone()
	{
		csCharacterController character = gameObject.GetComponent<csCharacterController>();
		Vector2 current = character.mCurrentIndex;

		if (current.x != mTargetTile.x)
		{
			float step = current.x < mTargetTile.x ? 1f : -1f;
			character.MoveToPosition(new Vector2(current.x + step, current.y), step > 0 ? "RIGHT" : "LEFT", gameObject);
			return;
		}

		if (current.y != mTargetTile.y)
		{
			float step = current.y < mTargetTile.y ? 1f : -1f;
			character.MoveToPosition(new Vector2(current.x, current.y + step), step > 0 ? "DOWN" : "UP", gameObject);
			return;
		}

		character.mCurrCharDirection = mDirection;
		character.mCharacterDirection = mDirection;
		character.SetCharAnimStateCompulsion();

		if (mListener != null)
		{
			GameObject listener = mListener;
			mListener = null;
			listener.SendMessage("CharacterMoveDone", mTag);
		}
	}
}
