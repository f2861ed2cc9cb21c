using UnityEngine;

public class csQuestEventController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}

	public void Test()	
	{

	}
	// Update is called once per frame
	void Update ()
	{

	}
}
