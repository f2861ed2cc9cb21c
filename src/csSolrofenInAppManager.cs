using UnityEngine;
using Billing;

/// <summary>
/// In-app purchases of zem packs. The purchase goes to the billing (stubs/Billing), and only a
/// paid answer credits the product's zem to CURRENT_PLAYER_ZEM.
/// </summary>
public class csSolrofenInAppManager : MonoBehaviour
{
	public static csSolrofenInAppManager _instance = null;

	void Awake()
	{
		DontDestroyOnLoad(transform.gameObject);
	}

	public static csSolrofenInAppManager GetInstance()
	{
		if(_instance == null)
		{
			GameObject obj = new GameObject("SolrofenInAppManager");
			obj.AddComponent<csSolrofenInAppManager>();
			_instance = obj.GetComponent<csSolrofenInAppManager>();
		}
		return _instance;
	}

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// _productId is "item_type_10", "item_type_30", "item_type_50" or "item_type_100".
	/// </summary>
	public void PurchaseItem(string _productId)
	{
		Debug.Log("csSolrofenInAppManager PurchaseItem:" + _productId);
		BillingStandIn.Purchase(_productId, PurchaseAnswer);
	}

	private void PurchaseAnswer(string _productId, bool _paid)
	{
		string zem = GetZemCount(_productId);
		if(_paid == false)
		{
			Debug.Log("csSolrofenInAppManager not paid:" + _productId);
			return;
		}
		if(zem == string.Empty)
		{
			Debug.Log("csSolrofenInAppManager unknown product:" + _productId);
			return;
		}
		csCashItemInfoManager.GetInstance().AddItemCount("CURRENT_PLAYER_ZEM", zem);
		Debug.Log("csSolrofenInAppManager paid:" + _productId);
	}

	private string GetZemCount(string _productId)
	{
		if(_productId == "item_type_10")
		{
			return "10";
		}
		else if(_productId == "item_type_30")
		{
			return "30";
		}
		else if(_productId == "item_type_50")
		{
			return "50";
		}
		else if(_productId == "item_type_100")
		{
			return "100";
		}
		return string.Empty;
	}
}
