/*
 * Chooses the fireplace picture's sprite from the state of an item. On start, a stored skull state
 * of "YES" is reset to "NO" and floor music restarts, and then the picture is refreshed.
 * EventChanageRoom plays a sound at once and refreshes the picture two seconds later.
 */
using UnityEngine;

public class csEventTileMap_1_6 : MonoBehaviour
{
    public GameObject mObjectPicture;

    // Use this for initialization
    void Start()
    {
        GameObject playGameObject = GameObject.Find("PlayGameController");
        csGameInfoController infoController = playGameObject.GetComponent<csGameInfoController>();
        
        string result = infoController.GetStringData("CurrentSkullState");
        
        if(result == "YES")
        {
            infoController.SetStringData("CurrentSkullState", "NO");
	        csBGMManager.GetInstance().PlayBGM("BGM_floor_1");
        }
        
        RefreshRoomState();
    }

    // Update is called once per frame
    void Update()
    {
    }
    
    public void EventChanageRoom()
    {
        Invoke("RefreshRoomState", 2);
        AudioController.Play("sound_1_10_Bloody", 100, 2.0f);
    }
    
    public void RefreshRoomState()
    {
        GameObject playGameObject = GameObject.Find("PlayGameController");
        csGameInfoController infoController = playGameObject.GetComponent<csGameInfoController>();
        
        // When ItemEnableGetState returns true for item_1_6_light_out the first sprite is loaded,
        // otherwise the second. The as-cast gives null if the resource is missing or is not a
        // Sprite.
        if(infoController.ItemEnableGetState("item_1_6_light_out") == true)
        {
            SpriteRenderer spriteRenderer = mObjectPicture.GetComponent<SpriteRenderer>();
            spriteRenderer.sprite = Resources.Load("images/object/n_fireplace_1", typeof(Sprite)) as Sprite;
        }
        else
        {
            SpriteRenderer spriteRenderer = mObjectPicture.GetComponent<SpriteRenderer>();
            spriteRenderer.sprite = Resources.Load("images/object/n_fireplace_2", typeof(Sprite)) as Sprite;
        }
    }
}
