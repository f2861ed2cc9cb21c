using UnityEngine;

/// <summary>
/// One row of the select popup; a tap sends ButtonClickAction with its index to the popup.
/// </summary>
public class csActionButtonItem : MonoBehaviour
{
	public GameObject mController;
	public UILabel mDescLabel;
	public string mCurrentIndex = "0";

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void ButtonAction()
	{
		mController.SendMessage("ButtonClickAction", mCurrentIndex);
	}
}
