/*
 * Slows a monster to a stop once a listener is assigned. Every 0.3 seconds the factor
 * mCurrentValue drops by 0.1 and scales both animator speed and nav speed. When it reaches zero,
 * the listener receives MonsterIsCurrentDie and the repeating call ends.
 */
using UnityEngine;

public class csEvent_5_1_monsterCustom : MonoBehaviour
{
	public csMonsterDirection mMonsterDirection;
	public csMonsterNav mMonsterNav;
	public Animator mCurrentAnimator;
	public GameObject mListener;
	public float mCurrentValue = 1.0f;

	private float mMoveSpeed = 1.5f;
	private float mActionSpeed = 1.0f;

	void Start () 
	{
		mMonsterDirection = this.gameObject.GetComponent<csMonsterDirection>();
		mMonsterNav = this.gameObject.GetComponent<csMonsterNav>();
		mCurrentAnimator = mMonsterDirection.mMonsterSprite.GetComponent<Animator>();

		InvokeRepeating("CustomUpdate", 0.3f, 0.3f);
	}

	public void CustomUpdate()
	{
		if( mListener == null )
		{
			return;
		}

		// Example: three ticks after starting at 1.0 the factor is about 0.7, giving animator
		// speed 0.7 and nav speed 1.5 × 0.7 = 1.05.
		mCurrentValue -= 0.1f;
		
		if( mCurrentValue <= 0.0f )
		{
			// Clamped so a float step that lands below zero cannot make either speed negative.
			mCurrentValue = 0.0f;
			mCurrentAnimator.speed = mActionSpeed * mCurrentValue;
			mMonsterNav.mSpeed = mMoveSpeed * mCurrentValue;

			if( mListener != null )
			{
				mListener.SendMessage( "MonsterIsCurrentDie" );
				mListener = null;
				CancelInvoke( "CustomUpdate" );
			}
		}
		else
		{
			mCurrentAnimator.speed = mActionSpeed * mCurrentValue;
			float _moveSpeed = mMoveSpeed * mCurrentValue;
			mMonsterNav.mSpeed = _moveSpeed;
			Debug.Log( "CustomUpdate :" + _moveSpeed );
		}
	}

	public void SettingListener( GameObject _listener )
	{
		mListener = _listener;
	}

	void Update () 
	{
	
	}
}
