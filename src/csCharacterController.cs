/*
 * Moves a tile-based player character each frame: a joypad state becomes a direction string, the
 * neighbour tile is found through the current tile's friend-tile map, and the character then
 * walks, pushes a movable object, triggers a door or move event, or keeps sliding on ice. Update
 * has two paths: a forced glide started by MoveToPosition, which ends by sending MovingIsDone to
 * the caller, and the normal path of CheckInputState, TryToMove, MoveTowards and an arrival check.
 * An mMoveToPos equal to Vector2.zero is the shared signal that no step is in progress.
 * InitCharacterData has to run before RefreshCharacterPosition, because both rely on
 * mTileController and mCurrentIndex.
 */
using UnityEngine;

public class csCharacterController : MonoBehaviour
{
    public csTileController mTileController;        // Tile Controller / 타일 컨트롤러
    public csPlayGameController mPlayController;
    public csGameJoyPadController mGamePadController;

	public Vector2 mCurrentIndex = Vector2.zero;    // Current Character Position (Tile) / 플레이어가 현재 위치한 타일의 배열인덱스 
    public Vector2 mNextIndex = Vector2.zero;       // Next Character Position (Tile) / 플레이어가 이동해야될 타일의 배열인덱스 
    public Vector2 mMoveToPos = Vector2.zero;       // Target position to move to / 이동해야 될 목표 위치.
                                                    // 이동을 완료하면 Vector2.zero가 됨/

    public int mIsPlayerMove = 0;
	public string mInputString = "Default";         // Input saving variable / 들어온 input값을 저장하는 변수
    public string mSavedInputString = "UP";         // Input saving variable / 들어온 input값을 저장하는 변수
    /// <summary>
    /// Last real joypad direction; "Default" never overwrites it. CharacterAction and
    /// GetTileForCurrentDirection use it to pick the tile being faced.
    /// </summary>
    public string mCharacterDirection = "DOWN";
    /// <summary>
    /// Facing used to build animation trigger names. TryToMove, MoveToPosition and SetSlidingMode
    /// set it.
    /// </summary>
    public string mCurrCharDirection = "DOWN";
    
    public GameObject mCurrentPlayerTile;           // Current character position / 플레이어가 현재 위치하고 있는 타일 오브젝트
    public GameObject mPlayerStartTile;             // Start Character position / 플레이어의 시작 위치

    public float mSpeed = 10f;                      // Character move speed / 캐릭터 이동 스피드 
    /// <summary>
    /// Gates TryToMove and animation updates on the normal path. CharacterDie clears it, and the
    /// end of a forced move sets it again.
    /// </summary>
    public bool mIsEnable = true;

    public GameObject mPlayerSpriteObject;          // Character Object Sprite holder
    public Animator mPlayerAnimator;                // Character Object Animator
    /// <summary>
    /// Last trigger name sent, so SetCharAnimState fires a trigger only when the name changes.
    /// </summary>
    public string mCurrentCharState = "idle_down";


    public bool mSetMoving = false;                 // Forced move mode / 캐릭터 이동을 명령할 때 활성화 시켜주면 됨
    public float mSetMovingSpeed = 1.0f;            // Character move speed / 캐릭터 이동 스피드 
    public GameObject mCommandMoveObject = null;    // caller gameObject / 이동 명령한 오브젝트 (이동완료 메시지 보낼 오브젝트)

    public bool mIsPushing = false;         // Character have push action / 캐릭터가 밀고 있는 상태인지  
    public bool mIsSlidingMode = false;     // ice mode or not / 얼음타일 모드여하를 나타내는 변수
    public bool mIsSliding = false;         // ice moving or not / 얼음타일 모드시 이동상태 변수

    private float count;
    private bool test;

    void Start()
    {
        // mPlayerSpriteObject must already be assigned and carry an Animator, or every later
        // animation call fails.
        mPlayerAnimator = mPlayerSpriteObject.GetComponent<Animator>();
    }

    // Refreash Character position ( Only start Character first put position)
    // 캐릭터 첫 위치 지정 설정
    public void RefreshCharacterPosition()
    {
        // Find current position Character position by MapData (mCurrentIndex)
        // mCurrentIndex 맵넘어올 때 포지션 정보로 실제 캐릭터 대상이 어디에 있는지 타일 게임오브젝을 검색
        mCurrentPlayerTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x, (int)mCurrentIndex.y);
        mPlayerStartTile = mCurrentPlayerTile;

        // When no tile exists at mCurrentIndex, the position and the camera stay as they were.
        if ( mCurrentPlayerTile != null )
        {
            // Change player object's posotion
            // 검색한 타일의 좌표가 캐릭터 컨트롤러 게임오브젝의 좌표로 이동
            transform.position = mCurrentPlayerTile.transform.position;

            // Change camera position (tracking replace)
            // 카메라 포지션을 캐릭터 컨트롤러 게임오브젝 포지션으로 이동
            GameObject PlayController = GameObject.Find("PlayGameController");
            csPlayGameController pc = PlayController.GetComponent< csPlayGameController >();
            csCameraTracking ca = pc.mPlayerCamera.GetComponent< csCameraTracking >();
            ca.CameraPositionToTarget();
        }
    }

	// Update is called once per frame
    void Update()
    {
        // for Set Moving mode
        // 캐릭터가 강제로 이동해야할 상황이면 아래 코드가 실행됨.
        if ( mSetMoving == true )
        {
            // Steps Time.deltaTime * mSetMovingSpeed units per frame. At a speed of 1 and 60
            // frames per second, a target one unit away takes about 60 frames.
            transform.position = Vector2.MoveTowards( transform.position, mMoveToPos, Time.deltaTime * mSetMovingSpeed);

            // Zeroing the counter keeps the walk animation for the whole glide.
            mIsPlayerMove = 0;
            // Move to Complete action
            if ( transform.position.x == mMoveToPos.x)
            {
                if ( transform.position.y == mMoveToPos.y)
                {
                    mCurrentIndex = mNextIndex;
                    // Unlike the normal path, the forced move finds the tile from the index only
                    // on arrival.
                    mCurrentPlayerTile = mTileController.GetGameObjectIndex((int)mCurrentIndex.x, (int)mCurrentIndex.y);

                    mNextIndex = Vector2.zero;
                    mMoveToPos = Vector2.zero;

                    mSetMoving = false;
                    mIsEnable = true;

                    if ( mCommandMoveObject != null )
                    {
                        // The field is cleared before SendMessage. If the receiver starts another
                        // MoveToPosition inside MovingIsDone, its new notify object is then not
                        // wiped out afterwards.
                        GameObject notifyObject = mCommandMoveObject;
                        mCommandMoveObject = null;
                        notifyObject.SendMessage( "MovingIsDone" );
                    }
                }
            }

            SetCharAnimState();
            // Skips input, normal movement and tile events while a forced move is running.
            return;
        }

		// Input is read even when disabled, so mCharacterDirection keeps following the joypad.
		CheckInputState();

        if ( mIsEnable == true)
        {
    		TryToMove();
        }

		if( mMoveToPos.Equals(Vector2.zero) == false )
		{
            // Pushing halves the speed: an mSpeed of 10 moves 5 units per second.
            float speed = mIsPushing == true ? mSpeed / 2.0f : mSpeed;

            Vector2 m_new_pos = Vector2.MoveTowards(transform.position, mMoveToPos, Time.deltaTime * speed );
            float distance = Vector2.Distance( transform.position, m_new_pos);


            transform.position = Vector2.MoveTowards(transform.position, mMoveToPos, Time.deltaTime * speed );

            // The counter resets each moving frame and grows each idle frame. SetCharAnimState
            // shows idle only from a count of 2, so a one-frame gap between tiles keeps the walk
            // animation.
            mIsPlayerMove = 0;
        }
        else
        {
            mIsPlayerMove++;
        }

        float target_distance = Vector2.Distance( transform.position, mMoveToPos);
        // Within 0.01 units the step ends: the index advances and the target clears, so TryToMove
        // can start the next step. mCurrentPlayerTile already points at the destination, so
        // CheckCurrentPositionEvent checks the tile just reached.
        if ( target_distance <= 0.01f)
        {
            mCurrentIndex = mNextIndex;
            mNextIndex = Vector2.zero;
            mMoveToPos = Vector2.zero;

            CheckCurrentPositionEvent();
        }

        // Skipped while disabled, so a die trigger from CharacterDie is not replaced by idle or
        // walk.
        if ( mIsEnable == true)
        {
            SetCharAnimState();
        }
	}

    /// <summary>
    /// Builds the trigger name from the move counter and the facing. A counter of 3 facing "LEFT"
    /// gives "idle_LEFT", and a counter of 0 facing "UP" gives "walk_UP". The animator speed is set
    /// to mSpeed.
    /// </summary>
    public void SetCharAnimState()
    {
        string t_anim_state = string.Empty;

        if ( mIsPlayerMove >= 2 )
        {
            t_anim_state = "idle_";        
        }
        else
        {
            t_anim_state = "walk_";
        }

        t_anim_state += mCurrCharDirection;

        if ( mCurrentCharState != t_anim_state )
        {
            mCurrentCharState = t_anim_state;
            mPlayerAnimator.speed = mSpeed;
            mPlayerAnimator.SetTrigger( mCurrentCharState );
        }
    }

    /// <summary>
    /// An empty _state always re-fires the computed trigger, even when unchanged. Any other _state
    /// is sent as given, leaving mCurrentCharState and the animator speed untouched.
    /// </summary>
    public void SetCharAnimStateCompulsion(string _state = "")
    {
        if ( _state == string.Empty )
        {
            string t_anim_state = string.Empty;

            if ( mIsPlayerMove >= 2 )
            {
                t_anim_state = "idle_";        
            }
            else
            {
                t_anim_state = "walk_";
            }

            t_anim_state += mCurrCharDirection;
            mCurrentCharState = t_anim_state;
            mPlayerAnimator.speed = mSpeed;
            mPlayerAnimator.SetTrigger( mCurrentCharState );
        }
        else
        {
            mPlayerAnimator.SetTrigger( _state );
        }
    }

    public void TryToMove()
    {
		// Does nothing while a step is still in progress.
		if( mMoveToPos.Equals(Vector2.zero) == false )
			return;

        // New input
        if ( mInputString != "Default" )
        {
            // Facing changes on any input, even while sliding, though on ice the saved direction
            // still decides the tile.
            mCurrCharDirection = mInputString;
        }
        else
        {
            // Without input, only sliding mode continues, carried on by mSavedInputString.
            if ( mIsSlidingMode == false )
            return ;
        }

        // direction is changed, Direction indicator change its first
        csTileInfo m_current_tile_info = mCurrentPlayerTile.GetComponent< csTileInfo >();
        
		// On ice the saved slide direction, not the live input, picks the neighbour and the push
		// direction.
		string guide_string = mIsSlidingMode == true ? mSavedInputString : mInputString;

        GameObject p_friend = m_current_tile_info.mFriendTiles[guide_string]; 

        // A null neighbour in that direction means nothing happens and a slide keeps its state.
        if ( p_friend != null )
        {
            if ( mIsSlidingMode == true )
            {
                // Marks the slide as under way, which stops CheckInputState from changing the
                // saved direction.
                mIsSliding = true;
            }

            csTileInfo m_current_friend = p_friend.GetComponent< csTileInfo >();
            
            if ( m_current_friend.mEnableMove == true ) // Moveable
            {
                if ( m_current_friend.mHaveMoveItem != null ) // have item something else character
                {
                    csMoveableObject mv_object = m_current_friend.mHaveMoveItem.GetComponent< csMoveableObject >();

                    // The character only moves if the object accepted the push. The push goes the
                    // way she moves, which on ice is the slide direction.
                    if ( mv_object.TryToMovePushPosition(guide_string, mSpeed) == true)
                    {
                        mNextIndex.x = m_current_friend.mTileIndexX;
                        mNextIndex.y = m_current_friend.mTileIndexY;
                        mMoveToPos = p_friend.transform.position;
                        // The current tile moves to the destination when the step starts, not when
                        // it arrives.
                        mCurrentPlayerTile = p_friend;

                        mIsPushing = true;
                    }
                    else
                    {
                        // A refused push ends a slide, as a blocked tile does.
                        mIsSliding = false;
                    }
                }
                else // Just move
                {
                    mNextIndex = new Vector2( m_current_friend.mTileIndexX, m_current_friend.mTileIndexY);
                    mMoveToPos = p_friend.transform.position;
                    mCurrentPlayerTile = p_friend;

                    mIsPushing = false;
                }
            }
            else // not Moveable
            {
                // A blocked tile ends a slide.
                mIsSliding = false;

                // have event
                csItemHaveEvent ev_hv = p_friend.GetComponent< csItemHaveEvent >();

                if ( ev_hv != null )
                {
                    if ( ev_hv.mEventType == "DOOR")
                    {
                        if ( ev_hv.mEventState != "LOCK" )
                        {
                            // A counter of 2 forces the idle animation while the next map loads
                            // from the door tile's index.
                            mIsPlayerMove = 2;
                            SetCharAnimState();

                            mPlayController.ResetNextMap( new Vector2(m_current_friend.mTileIndexX, m_current_friend.mTileIndexY ));

                            AudioController.Play( ev_hv.mOpenDoorSound );

                            ev_hv.TryToDoorOpen();
                        }
                        else
                        {
                            // An event option of "N" keeps a locked door silent, with no message
                            // and no sound.
                            if ( ev_hv.mEventOption != "N" )
                            {
                                mPlayController.ShowMessagePopup( LO.String( ev_hv.mEventCurrentInfo ), null, string.Empty );

                                AudioController.Play( ev_hv.mLockDoorSound );
                            }
                        }
                    }
                    else if( ev_hv.mEventType == "MOVEEVENT" )
                    {
                        // Blocked tiles with a MOVEEVENT hand the bump to the event itself.
                        ev_hv.EventFromPlayerAction();
                    }
                }
            }
        }
    }

    // Get Joypad key input
    public void CheckInputState()
    {
        // Any joypad state other than the four directions yields "Default". The saved direction
        // changes only on ice while not sliding, so a slide cannot be steered midway.
        if ( mGamePadController.mState == "UP" )
        {
            mInputString = "UP";

            if ( mIsSlidingMode == true && mIsSliding == false )
            {
                mSavedInputString = "UP";
            }
        }
        else if ( mGamePadController.mState == "DOWN" )
        {
            mInputString = "DOWN";

            if ( mIsSlidingMode == true && mIsSliding == false )
            {
                mSavedInputString = "DOWN";
            }
        }
        else if ( mGamePadController.mState == "LEFT" )
        {
            mInputString = "LEFT";

            if ( mIsSlidingMode == true && mIsSliding == false )
            {
                mSavedInputString = "LEFT";
            }
        }
        else if ( mGamePadController.mState == "RIGHT" )
        {
            mInputString = "RIGHT";

            if ( mIsSlidingMode == true && mIsSliding == false )
            {
                mSavedInputString = "RIGHT";
            }
        }
        else
        {
            mInputString = "Default";
        }

        if( mInputString != "Default" )
            mCharacterDirection = mInputString;
    }

    // 캐릭터 엑션...
    public void CharacterAction()
    {
        // Neighbour offsets are UP y-1, DOWN y+1, LEFT x-1 and RIGHT x+1. At (3,5) facing UP, tile
        // (3,4) is checked. The tile controller is used here, not the friend-tile map.
        GameObject charTile = null;

        if ( mCharacterDirection == "UP" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x, (int)mCurrentIndex.y - 1);
        }
        else if ( mCharacterDirection == "DOWN" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x, (int)mCurrentIndex.y + 1);
        }
        else if ( mCharacterDirection == "LEFT" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x - 1, (int)mCurrentIndex.y);
        }
        else if ( mCharacterDirection == "RIGHT" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x + 1, (int)mCurrentIndex.y);
        }

        if ( charTile == null )
            return ;

        csTileInfo ctInfo = charTile.GetComponent< csTileInfo >();

        if ( ctInfo.mHaveEvent == true ) // message
        {
            // A message component takes precedence, and the item event runs only when no message
            // exists.
            csEventInfoMessage eventInfo = charTile.GetComponent< csEventInfoMessage >();
            if ( eventInfo != null )
            {
                eventInfo.ShowMessageEvent( mPlayController );
            }
            else
            {
                csItemHaveEvent itemEvent = charTile.GetComponent< csItemHaveEvent >();
                if ( itemEvent != null )
                {
                    itemEvent.EventFromPlayerAction();
                }
            }
        }
    }

    public void InitCharacterData(csTileController _tileController, Vector2 _pos)
    {
        mTileController = _tileController;
        mCurrentIndex = _pos;

        // The same GameObject must have a csCharacterNav, which shares the tile controller.
        csCharacterNav cn = gameObject.GetComponent< csCharacterNav >();
        cn.mTileController = _tileController;
    }

    // Get Next tile object for Current Character Direction
    public GameObject GetTileForCurrentDirection()
    {
        // Uses the same offsets as CharacterAction. It returns null for an unrecognised facing or
        // a missing tile.
        GameObject charTile = null;

        if ( mCharacterDirection == "UP" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x, (int)mCurrentIndex.y - 1);
        }
        else if ( mCharacterDirection == "DOWN" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x, (int)mCurrentIndex.y + 1);
        }
        else if ( mCharacterDirection == "LEFT" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x - 1, (int)mCurrentIndex.y);
        }
        else if ( mCharacterDirection == "RIGHT" )
        {
            charTile = mTileController.GetGameObjectIndex( (int)mCurrentIndex.x + 1, (int)mCurrentIndex.y);
        }

        return charTile;
    }

    public void CharacterDie(string _type = "Default", float _timer = 0.5f )
    {
        // A second death call is ignored while disabled.
        if ( mIsEnable == false )
            return ;

        mIsEnable = false;

        mPlayController.SettingEnableKeyPad( false );
        mPlayController.HideKeyPad();

        if ( _type == "Default" )
        {
            // play die animation
            mPlayerAnimator.SetTrigger( "die_" + mCurrCharDirection );
            // The default death uses "die_" plus the facing and waits _timer seconds. A custom
            // trigger always waits 1 second and ignores _timer.
            Invoke("GameOverNotify", _timer );
        }
        else
        {
            mPlayerAnimator.SetTrigger( _type );
            Invoke("GameOverNotify", 1.0f );
        }
    }

    public void GameOverNotify()
    {
        mPlayController.ShowGameOverPanel();
    }

    /// <summary>
    /// _pos is a tile index, and a tile must exist there. Passing no notify object keeps any object
    /// stored by an earlier call.
    /// </summary>
    public void MoveToPosition(Vector2 _pos, string _direction, GameObject _notifyObject = null)
    {
        mCurrCharDirection = _direction;
        mSetMoving = true;
        mNextIndex = _pos;
        GameObject ptile = mTileController.GetGameObjectIndex( (int)_pos.x, (int)_pos.y );
        mMoveToPos = ptile.transform.position; 

        if ( _notifyObject != null )
        {
            mCommandMoveObject = _notifyObject;
        }
    }

    public void CheckCurrentPositionEvent()
    {
        GameObject charTile = mCurrentPlayerTile;
        // Only csItemHaveEvent runs here. Message events on the tile stood on are not shown.
        csTileInfo ctInfo = charTile.GetComponent< csTileInfo >();

        if ( ctInfo.mHaveEvent == true ) // message
        {
            csItemHaveEvent itemEvent = charTile.GetComponent< csItemHaveEvent >();
            if ( itemEvent != null )
            {
                itemEvent.EventFromPlayerAction();
            }
        }
    }

    public void SetSlidingMode(bool _enable)
    {
        // Turning the mode on marks a slide as already under way in the current facing. Turning it
        // off clears both flags.
        mIsSlidingMode = _enable;
        mIsSliding = _enable;
        mSavedInputString = mCurrCharDirection;
    }

    public void PlayerSpeedRefresh()
    {
        string _speed = csCashItemInfoManager.GetInstance().GetCurrentPlayerSpeed();
        // int.Parse throws a FormatException on non-integer text. The value is divided by 10, so
        // "100" gives an mSpeed of 10, which also becomes the animator speed.
        int _speed_int = int.Parse(_speed);

        mSpeed = _speed_int / 10.0f;
    }
}
