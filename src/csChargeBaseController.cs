/*
 * Maps a purchase button index to an in-app product id: "0" maps to item_type_10, "1" to
 * item_type_30, "2" to item_type_50 and "3" to item_type_100. The ButtonActionListener message
 * from csDefaultButtonListener carries the index. Any other index is logged and ignored.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;

using P31RestKit;
using SOLROFEN_ACTION_PAIR;
using SOLROFEN_DATA_CONTAINER;

public class csChargeBaseController : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{	
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void ButtonActionListener(string _index)
	{
		Debug.Log("csChargeBaseController Index:" + _index);
		
		if(_index == "0")
		{
			csSolrofenInAppManager.GetInstance().PurchaseItem("item_type_10");
		}
		else if(_index == "1")
		{
			csSolrofenInAppManager.GetInstance().PurchaseItem("item_type_30");
		}
		else if(_index == "2")
		{
			csSolrofenInAppManager.GetInstance().PurchaseItem("item_type_50");
		}
		else if(_index == "3")
		{
			csSolrofenInAppManager.GetInstance().PurchaseItem("item_type_100");
		}
	}
}
