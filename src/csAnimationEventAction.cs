using UnityEngine;

public class csAnimationEventAction : MonoBehaviour
{
    public GameObject mNotifyObject;
	// Use this for initialization
	void Start ()
	{
	    Animator animator = gameObject.GetComponent<Animator>();
        // Resets the Animator to its "default" state when the object starts.
        animator.SetTrigger("default");	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Called from an animation event. It forwards the event to mNotifyObject as
	/// DispatchAnimationEvent.
	/// </summary>
	public void AnimationEventAction()
	{
        if(mNotifyObject != null)
        {
            mNotifyObject.SendMessage("DispatchAnimationEvent");
        }
	}
}
