/*
 * Builds and serves lookup tables of item data from a fixed list of item keys. GetInstance creates
 * one persistent object on first use and fills both tables: first the item entries through
 * SetItem, then the mix recipes through SetMixItemInfo. Later callers read through GetItemInfoKey
 * and GetMixItemInfo, which return null for unregistered keys. Items that take part in a recipe
 * carry the event type "MIX".
 */
using UnityEngine;
using System.Collections.Generic;


public class csItemTableController : MonoBehaviour
{
    private static csItemTableController _instance = null;

    /// <summary>
    /// Item entries keyed by item key; keys must be unique because entries are added with
    /// Dictionary.Add.
    /// </summary>
    private Dictionary<string, PlayerItemInfo> mDicContainer = new Dictionary<string, PlayerItemInfo>();
    /// <summary>
    /// Mix recipes keyed by the ingredient in hand, so one recipe is stored once per ingredient.
    /// </summary>
    private Dictionary<string, MixItemInfo> mMixContainer = new Dictionary<string, MixItemInfo>();

    void Awake()
    {
        // Runs inside AddComponent in GetInstance, so the object survives scene loads.
        DontDestroyOnLoad(this.transform.gameObject);
    }

    public static csItemTableController GetInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("csItemTableController");
            go.AddComponent<csItemTableController>();
            _instance = go.GetComponent<csItemTableController>();
            _instance.InitItemInfo();
            _instance.InitMixItemInfo();
        }

        return _instance;
    }

    void Start () 
    {	
	}
	

	public void InitItemInfo()
    {
        // Clearing first lets the table be rebuilt, because SetItem uses Dictionary.Add, which
        // throws ArgumentException on a key already present.
        mDicContainer.Clear();


		// action item
        SetItem("item_1_6_light_out",	string.Empty);
        SetItem("item_1_11_soup",	    string.Empty);
        SetItem("item_1_5_depot_cutter",	string.Empty);
        SetItem("item_1_9_key",	        string.Empty);
        SetItem("item_1_10_key",	    string.Empty);
        SetItem("item_1_12_fresh_chease",	string.Empty);
        SetItem("item_1_12_rot_chease",	string.Empty);

        // The two items flagged "MIX" are exactly the two ingredients registered in
        // InitMixItemInfo.
        SetItem("item_2_1_doll_piece",	"MIX");
        SetItem("item_2_4_painting_sets",	    string.Empty);
        SetItem("item_2_5_piano_key",	        string.Empty);
        SetItem("item_2_7_element_red_stone",	string.Empty);
        SetItem("item_2_7_element_yellow_stone",	string.Empty);
        SetItem("item_2_7_element_blue_stone",	string.Empty);
        SetItem("item_2_7_element_green_stone",	string.Empty);
        SetItem("item_2_7_a_needle_and_thread", "MIX");
        SetItem("item_2_7_doll",	            string.Empty);
        SetItem("item_2_8_third_floor_key",	    string.Empty);
        SetItem("item_2_9_piano_score",	        string.Empty);

        SetItem("item_3_2_word_marble",	    string.Empty);
        SetItem("item_3_3_poison_bottle",	    string.Empty);
        SetItem("item_3_4_empties",	            string.Empty);
        SetItem("item_3_4_conservatory_key",	    string.Empty);
        SetItem("item_3_5_honey_bottle",	    string.Empty);
        SetItem("item_3_7_music_box_clockwork",	string.Empty);
        SetItem("item_3_10_small_key",	    string.Empty);

        SetItem("item_4_1_long_iron_hook",	    string.Empty);
        SetItem("item_4_2_mathematical_symbol_card",	    string.Empty);
        SetItem("item_4_2_oval_mirror",	        string.Empty);
        SetItem("item_4_2_diamond_necklace",	        string.Empty);
        SetItem("item_4_3_mirror_piece",	        string.Empty);
        SetItem("item_4_4_dress_room_key",	        string.Empty);
        SetItem("item_4_4_hammer_handle",	        string.Empty);
        SetItem("item_4_5_secret_room_key",	    string.Empty);
        SetItem("item_4_6_safe_room_key",	    string.Empty);
        SetItem("item_4_7_pearl",	            string.Empty);
        SetItem("item_4_9_hammer",	            string.Empty);
        SetItem("item_4_10_fifth_floor_key",	        string.Empty);

        SetItem("item_5_1_frozen_seeds",	    string.Empty);
        SetItem("item_5_2_garden_scissors",	    string.Empty);
        SetItem("item_5_3_twig",	            string.Empty);
        SetItem("item_5_4_berries",	            string.Empty);
        SetItem("item_5_9_ring",    	        string.Empty);
        SetItem("item_5_10_cutter",	            string.Empty);
        
        
        SetItem("item_5_11_plastic_bag",	        string.Empty);
        SetItem("item_5_12_pollen_a",	        string.Empty);
        SetItem("item_5_12_pollen_b",	        string.Empty);
        SetItem("item_5_12_pollen_c",	        string.Empty);
        SetItem("item_5_12_pollen_d",	        string.Empty);
        
        SetItem("item_5_15_clockwork",   string.Empty);

        SetItem("item_6_5_clock_hands",   string.Empty);
        SetItem("item_6_5_first_floor_key",	    string.Empty);

        SetItem("item_7_1_pocket_watch",	string.Empty);
    }

    public void InitMixItemInfo()
    {
        string mixMessage = LO.SysString("item_2_7_doll_mix_item");
        // The recipe is registered under each ingredient, so combining them in either order finds
        // it; for example, GetMixItemInfo("item_2_1_doll_piece") yields mix key
        // item_2_7_a_needle_and_thread and result item_2_7_doll, which is itself an item entry.
        SetMixItemInfo("item_2_7_a_needle_and_thread", "item_2_1_doll_piece", "item_2_7_doll", mixMessage);
        SetMixItemInfo("item_2_1_doll_piece", "item_2_7_a_needle_and_thread", "item_2_7_doll", mixMessage);
    }

    public void SetItem(string _key, string _eventtype = "")
    {
        PlayerItemInfo playItem = new PlayerItemInfo();
        
        playItem.mItemKey   = _key;
        // Name and description come from LO.SysString, called with the key and with "_desc"
        // appended, e.g. item_1_9_key and item_1_9_key_desc.
        playItem.mItemName  = LO.SysString(_key);
        playItem.mItemDesc  = LO.SysString(_key+"_desc");
        playItem.mEventType = _eventtype;

        // A duplicate key throws here, so each key may appear only once per build of the table.
        mDicContainer.Add(_key, playItem);
    }

    public PlayerItemInfo GetItemInfoKey(string _key)
    {
        // Unknown keys return null rather than throwing, so callers must check the result.
        if (mDicContainer.ContainsKey(_key))
            return mDicContainer[_key];
        return null;
    }

    public MixItemInfo GetMixItemInfo(string _key)
    {
        if (mMixContainer.ContainsKey(_key))
            return mMixContainer[_key];

        return null;
    }

    public void SetMixItemInfo(string _key, string _mixItem, string _result, string _resultMessage)
    {
        MixItemInfo mixItem = new MixItemInfo();

        mixItem.mItemKey        = _key;
        mixItem.mMixItemKey     = _mixItem;
        mixItem.mResultItemKey  = _result;
        mixItem.mResultMessage  = _resultMessage;
        
        // Add throws on a repeated ingredient key, so each ingredient can carry only one recipe.
        mMixContainer.Add(_key, mixItem);
    }
}

/// <summary>
/// Holds one recipe: the held item, the item it combines with, the resulting item and the message
/// text.
/// </summary>
public class MixItemInfo
{
    public string mItemKey = string.Empty;
    public string mMixItemKey = string.Empty;
    public string mResultItemKey = string.Empty;
    public string mResultMessage = string.Empty;
}

/// <summary>
/// Holds one item's key, the name and description text fetched at registration, and its event type,
/// which is empty for most items.
/// </summary>
public class PlayerItemInfo
{
    public string mItemKey  = string.Empty;
    public string mItemName = string.Empty;
    public string mItemDesc = string.Empty;
    public string mEventType = string.Empty;
}
