using UnityEngine;

/// <summary>
/// The title scene: a new game, the load list (LoadDataForIndex), and the word that the game came
/// back from an ending (IS_ENDING_MAIN_MODE, set by the endings before they load this scene).
/// </summary>
public class csMainGameController : MonoBehaviour
{
	public csSaveLoadController mSaveLoadController;
	public UILabel mEndingLabel;

	// Use this for initialization
	void Start()
	{
		csHeartInfoManager.GetInstance().ServerTimeRefresh();

		if (csPlayerSecure.GetInstance().GetString("IS_ENDING_MAIN_MODE") == "Y")
		{
			csPlayerSecure.GetInstance().SetString("IS_ENDING_MAIN_MODE", string.Empty);
			mEndingLabel.text = LO.SysString("sys_event_script_type_2");
			mEndingLabel.gameObject.SetActive(true);
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void ButtonActionNewGame()
	{
		gameObject.GetComponent<csGameInfoController>().NewGameData();
		Application.LoadLevel("ScenePlay");
	}

	public void ButtonActionLoad()
	{
		mSaveLoadController.ShowSaveDataList("LOAD");
	}

	public void LoadDataForIndex(string _index)
	{
		gameObject.GetComponent<csGameInfoController>().LoadData(_index);
		Application.LoadLevel("ScenePlay");
	}
}
