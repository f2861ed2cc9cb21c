/*
 * Moves this object toward mTargetObject every frame in the x-y plane, always pinned at z = -10.
 * Normally it eases toward the target. ChangeTarget switches it to a fixed-speed move that, on
 * reaching the target exactly, sends mListenerFunc to mListener once and then returns to easing.
 * Start fires the animator's default trigger.
 */
using UnityEngine;

public class csCameraTracking : MonoBehaviour
{
	public GameObject                 mTargetObject;
	public GameObject                 mCamera;																				// <summary> 카메라 </summary>
	public Animator                   mAnimator;																			// <summary> 카메라 애니메이터 </summary>
	
	public float                      mSpeed = 1.0f;
	public bool                       mIsChanging;
	public GameObject                 mListener;
	public string                     mListenerFunc;

	void Start()
	{
		mAnimator.SetTrigger("default");
	}

	// Update is called once per frame
	void Update ()
	{
		if(mTargetObject != null)
		{
			if(mIsChanging)
			{
				Vector2 stPosition = Vector2.MoveTowards(new Vector3(transform.position.x, transform.position.y), 
			                                       new Vector3(mTargetObject.transform.position.x, mTargetObject.transform.position.y), Time.deltaTime * mSpeed);
				transform.position = new Vector3(stPosition.x, stPosition.y, -10);
			
				// Exact equality holds because MoveTowards lands on the target once it is within
				// one step. With no listener, mIsChanging stays true and the fixed-speed mode
				// continues.
				if(transform.position.x == mTargetObject.transform.position.x)
				{
					if(transform.position.y == mTargetObject.transform.position.y)
					{
						if(mListener != null)
						{
							mListener.SendMessage(mListenerFunc);
							mListener     = null;
							mListenerFunc = null;
							mIsChanging   = false;
						}
					}
				}
			}
			else
			{
				// A Lerp factor of 0.1 closes a tenth of the remaining gap each frame. From 10
				// units away the camera moves 1 unit, then 0.9, so the pace depends on frame rate.
				Vector2 stPosition = Vector2.Lerp(transform.position, mTargetObject.transform.position, 0.1f);
				transform.position = new Vector3(stPosition.x, stPosition.y, -10);
			}
		}
	}

	public void CameraPositionToTarget()
	{
		transform.position = new Vector3(mTargetObject.transform.position.x, mTargetObject.transform.position.y, -10);
	}

	public void ShakeAnimation()
	{
		Debug.Log("Shake Camera");
		mAnimator.SetTrigger("shake");
	}

	/// <summary>
	/// A null _listener leaves the camera in fixed-speed mode after it arrives, because the reset
	/// needs a listener.
	/// </summary>
	public void ChangeTarget(GameObject _target, float _speed = 20.0f, GameObject _listener = null, string _listenerFunc = null)
	{
		mSpeed        = _speed;
		mTargetObject = _target;
		mIsChanging   = true;
		mListener     = _listener;
		mListenerFunc = _listenerFunc;
	}

	public void SetOldMode(bool _enable)
	{
	}
}
