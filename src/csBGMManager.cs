/*
 * Keeps one persistent background-music player that remembers a single current track key and
 * drives AudioController with it. PlayBGM switches tracks, PauseTimer silences music for a number
 * of seconds before ResumePlay restarts the current key, and CompusionStopBGM stops the track and
 * forgets it.
 */
using UnityEngine;

public class csBGMManager : MonoBehaviour 
{
    public static csBGMManager _instance = null;

    void Awake()
    {
        DontDestroyOnLoad(this.transform.gameObject);
    }

    public static csBGMManager GetInstance()
    {
        if (_instance == null)
        {
            GameObject go = new GameObject("csBGMManager");
            go.AddComponent<csBGMManager>();
            _instance = go.GetComponent<csBGMManager>();
            _instance.CustomInit();
        }

        return _instance;
    }

    public void CustomInit()
    {

    }

    private string mCurrentPlaySound = string.Empty;
    private bool mEnable = true;
    public void PlayBGM(string _itemKey = "")
    {
        // Requesting the key already held does nothing, so repeated calls don't restart the track.
        if (mCurrentPlaySound == _itemKey)
            return;

        if (AudioController.IsPlaying(mCurrentPlaySound))
            AudioController.Stop(mCurrentPlaySound);

        mCurrentPlaySound = _itemKey;

        // During a pause the new key is still stored, so ResumePlay starts it when the timer ends.
        if (!mEnable)
            return;

        AudioController.Play(mCurrentPlaySound);
    }

    public void PauseTimer(float _time)
    {
        mEnable = false;

        AudioController.Stop(mCurrentPlaySound);

        // Cancelling first makes a second call restart the delay; for example, PauseTimer(3)
        // followed by PauseTimer(5) one second later resumes at six seconds.
        CancelInvoke("ResumePlay");
        Invoke("ResumePlay", _time);
    }

    public void ResumePlay()
    {
        mEnable = true;

        if (mCurrentPlaySound != string.Empty)
            AudioController.Play(mCurrentPlaySound);
    }

    // 사운드를 강제로 멈추고 싶을때
    public void CompusionStopBGM()
    {
        if (AudioController.IsPlaying(mCurrentPlaySound))
            AudioController.Stop(mCurrentPlaySound);

        mCurrentPlaySound = string.Empty;
    }
}
