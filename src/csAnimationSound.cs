using UnityEngine;

public class csAnimationSound : MonoBehaviour
{
    public string mSoundName;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	/// <summary>
	/// Only checks for a null name. No sound is played here.
	/// </summary>
	public void SoundPlay()
	{
        if(mSoundName == null)
        {
            return;    
        }
	}
}
