/*
 * Runs the opening sequence of a map. Start turns off shadow, triggers the wardrobe's close
 * animation, caches the player and plays floor music. On a first new game, SettingDoneListener
 * sets a stored flag and opens the wardrobe. DispatchAnimationEvent, the message name
 * csAnimationEventAction sends, walks the player to tile (8, 5) facing down and passes this object
 * along. MovingIsDone closes the wardrobe and re-enables the player.
 */
using UnityEngine;

public class csEventTileMap_1_1 : MonoBehaviour
{
    private GameObject mPlayGameObject;
    private GameObject mPlayerObject;
    
    public GameObject mWardrobeObject;
    // Use this for initialization
    void Start ()
    {
        mPlayGameObject = GameObject.Find("PlayGameController");
        csPlayGameController playGameController = mPlayGameObject.GetComponent<csPlayGameController>();
        playGameController.SetEnableShadow(false);
        
        mPlayerObject = playGameController.mPlayerObject;
        
        Animator animator = mWardrobeObject.GetComponent<Animator>();
        animator.SetTrigger("close");
        
        csBGMManager.GetInstance().PlayBGM("BGM_floor_1");
    }
    
    public void StartGameSettingDone()
    {
    }
    // Update is called once per frame
    void Update()
    {
    }
    
    public void SettingDoneListener()
    {
        csGameInfoController controller = mPlayGameObject.GetComponent<csGameInfoController>();
        string value = controller.GetStringData("WhenGameStartNew");
        // The flag is stored before the wardrobe opens, so later calls skip the sequence; any
        // non-empty value counts as already done, not only "N".
        if(value == string.Empty)
        {
            controller.SetStringData("WhenGameStartNew", "N");
            Animator animator = mWardrobeObject.GetComponent<Animator>();
            animator.SetTrigger("open");

            AudioController.Play("sound_1_05_wardrobe_door");
        }
    }
    
	public void DispatchAnimationEvent()
	{
	    csCharacterController characterController = mPlayerObject.GetComponent<csCharacterController>();
	    characterController.MoveToPosition(new Vector2(8, 5), "DOWN", gameObject);
	}
    
    public void MovingIsDone()
    {
        Animator animator = mWardrobeObject.GetComponent<Animator>();
        animator.SetTrigger("close");
        
        // Enable Player
        csCharacterController characterController = mPlayerObject.GetComponent<csCharacterController>();
        characterController.mIsEnable = true;   
    }
}
