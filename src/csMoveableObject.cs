/*
 * Moves a pushable object from tile to tile. TryToMovePushPosition checks the next tile in the
 * given direction, claims it in the tile records at once and sets a target position. Update then
 * slides the object toward that target each frame. On arrival it clears the target and sends
 * RefreshState to the tile map controller.
 */
using UnityEngine;

public class csMoveableObject : MonoBehaviour
{
    public csMapLinkedController mMapLinkedController;
    public GameObject mCurrentTile;
    public GameObject mNextTile;
    
    public Vector2 mCurrentIndex = Vector2.zero;
    public Vector2 mNextIndex = Vector2.zero;
    public Vector2 mMoveToPos = Vector2.zero;
    
    public float mSpeed = 1.0f;
    public string mHaveSoundString = string.Empty;
    public bool mIsMoving = false; 
    
    public GameObject mTileMapController;
    // Use this for initialization
    void Start()
    {
        GameObject playObject = GameObject.Find("PlayGameController");
        mMapLinkedController = playObject.GetComponent<csMapLinkedController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Vector2.zero also means "no target", so nothing moves while the target is zero.
        if(mMoveToPos.Equals(Vector2.zero) == false)
        {
            // Move Position
            transform.position = Vector2.MoveTowards(transform.position, mMoveToPos, Time.deltaTime * mSpeed);
        }
        
        // MoveTowards returns the target exactly once it is within one step, so exact float
        // equality is reached on arrival.
        if(transform.position.x == mMoveToPos.x )
        {
            if(transform.position.y == mMoveToPos.y )
            {
                // i reach the destination
                mCurrentIndex = mNextIndex;
                mNextIndex = Vector2.zero;
                mMoveToPos = Vector2.zero;
                mNextTile = null;
                mIsMoving = false;
                if(mTileMapController != null)
                {
                    mTileMapController.SendMessage("RefreshState");
                }
            }   
        }
    }
    
    public bool TryToMovePushPosition(string _direction, float _speed = 1.0f)
    {
        // The stored speed is half the requested one; for example, 1.0 gives 0.5 units per second.
        mSpeed = _speed * 0.5f;
        
        if(mCurrentTile == null)
        {
            return false;
        }

        csTileInfo currentTileInfo = mCurrentTile.GetComponent<csTileInfo>();
        GameObject newTile = currentTileInfo.mFriendTiles[_direction];
        csTileInfo newTileInfo = newTile.GetComponent<csTileInfo>();
        
        // The next tile can only be entered if it is walkable and holds no moveable item.
        if(newTileInfo.mEnableMove == true && newTileInfo.mHaveMoveItem == null)
        {
            if(mHaveSoundString != string.Empty)
            {
                AudioController.Play(mHaveSoundString);
            }
            
            mIsMoving = true;
            // Tile ownership changes at once, before the slide ends, so a further push starts from
            // the new tile.
            mCurrentTile = newTile;
            newTileInfo.mHaveMoveItem = gameObject;
            currentTileInfo.mHaveMoveItem = null;
            
            mNextIndex.x = newTileInfo.mTileIndexX;
            mNextIndex.y = newTileInfo.mTileIndexY;
            mMoveToPos = mCurrentTile.transform.position;
            
    	    return true;
        }
        
        return false;
    }
}
