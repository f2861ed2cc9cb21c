/*
 * Shows and hides a shadow animation on a floor-three map in response to ShowShadow and HideShadow
 * messages, using Event_3_2_shadow_Showed so neither step repeats.
 */
using UnityEngine;

public class csEventTileMap_3_2 : MonoBehaviour
{
    public GameObject mShadowObject;   // 그림자 애니메이션 대상
    public csGameInfoController mInfoController;

    public csEventTileMap_3_2() {}

    void Start()
    {
        GameObject pObj = GameObject.Find("PlayGameController");
        mInfoController = pObj.GetComponent<csGameInfoController>();

        Animator ani = mShadowObject.GetComponent<Animator>();
        ani.SetTrigger("default");
    }

    void Update() {}

    public void ReceiveEventMessage(string _message)
    {
        Debug.Log("ReceiveEventMessage : " + _message);

        if (_message == "ShowShadow")
        {
            string isNowState = mInfoController.GetStringData("Event_3_2_shadow_Showed");
            // Only an empty flag allows a show, and hiding writes N rather than empty, so after
            // one show and one hide the shadow never shows again from saved state.
            if (isNowState == string.Empty)
            {
                mInfoController.SetStringData("Event_3_2_shadow_Showed", "Y");

                Animator ani = mShadowObject.GetComponent<Animator>();
                ani.SetTrigger("show");
                AudioController.Play("sound_3_16_shadow_in_shadow_out");
            }
        }
        else if (_message == "HideShadow")
        {
            string isNowState = mInfoController.GetStringData("Event_3_2_shadow_Showed");
            // Hiding needs the flag to be Y, so a hide message before any show does nothing.
            if (isNowState == "Y")
            {
                mInfoController.SetStringData("Event_3_2_shadow_Showed", "N");

                Animator ani = mShadowObject.GetComponent<Animator>();
                ani.SetTrigger("hide");
                AudioController.Play("sound_3_16_shadow_in_shadow_out");
            }
        }
    }
}
