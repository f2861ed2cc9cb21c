using UnityEngine;

/// <summary>
/// Tinted overlay whose colour is set by other scripts.
/// </summary>
public class csShadowController : MonoBehaviour 
{
	public UISprite						mSpriteComponent;

	private int							count;

	// Use this for initialization
	void Start () 
	{
		mSpriteComponent = gameObject.GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void SetSpriteColor(Color _color)
	{
		mSpriteComponent.color = _color;
	}


}
