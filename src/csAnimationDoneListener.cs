/*
 * Component with empty Start and Update, and a StartAnimationDone method that does nothing.
 */
using UnityEngine;

public class csAnimationDoneListener : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public void StartAnimationDone()
	{
	}
}
