using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hint tab's list: one HintBtnItem row a page of Resources/HintList.txt, with its number,
/// its title and its cover while the page is locked.
/// </summary>
public class csReuseGridView : MonoBehaviour {
	public csHintBaseController mBaseController;
	public GameObject mGridObject;

	private List<HintData> mHintContainer = null;
	private List<csHintButtonItem> mItemContainer = new List<csHintButtonItem>();

	// Use this for initialization
	void Start () 
	{	
		WrapContent(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// HintList.txt holds one page a line: its store key, then the LO keys of its title, date
	/// and body, separated by spaces.
	/// </summary>
	public List<HintData> GetHintContainer()
	{
		if(null == mHintContainer)
		{
			mHintContainer = new List<HintData>();
			TextAsset asset = Resources.Load("HintList", typeof(TextAsset)) as TextAsset;
			string[] lines = asset.text.Split('\n');
			for(int ii = 0 ; ii < lines.Length ; ii++)
			{
				string[] keys = lines[ii].Split(new char[] {' ', '\t', '\r'}, System.StringSplitOptions.RemoveEmptyEntries);
				if(keys.Length < 4)
				{
					continue;
				}
				HintData data = new HintData();
				data.mKey = keys[0];
				data.mTitle = LO.String(keys[1]);
				data.mDate = LO.String(keys[2]);
				data.mBody = LO.String(keys[3]);
				mHintContainer.Add(data);
			}
		}
		return mHintContainer;
	}
	
	/// <summary>
	/// Redraws every row from the bought state; _reposition lays the grid out again.
	/// </summary>
	public void WrapContent(bool _reposition)
	{
		List<HintData> container = GetHintContainer();
		for(int ii = 0 ; ii < container.Count ; ii++)
		{
			if(ii == mItemContainer.Count)
			{
				GameObject itemObject = csGameObjectManager.GetInstance().GetGameObjectFromPrefabString("HintBtnItem");
				itemObject.transform.parent = mGridObject.transform;
				mItemContainer.Add(itemObject.GetComponent<csHintButtonItem>());
			}
			csHintButtonItem item = mItemContainer[ii];
			item.mBaseController = mBaseController;
			item.mIndex = ii.ToString();
			item.mIndexLabel.text = (ii + 1).ToString();
			item.mTitleLabel.text = container[ii].mTitle;
			// An empty stored value means locked, as csHintBaseController reads it.
			item.mCoverObject.SetActive(csPlayerSecure.GetInstance().GetString(container[ii].mKey) == string.Empty);
		}
		
		if(_reposition)
		{
			mGridObject.GetComponent<UIGrid>().Reposition();
		}
	}
}
