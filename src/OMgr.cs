/*
 * Hosts the game manager as a Unity component and drives its lifetime. Awake builds it, Start
 * checks its files and then starts its Init coroutine, or quits if the check fails, and Update
 * passes it the frame time. OnDestroy and OnApplicationQuit free it. The pause and focus flags are
 * read together: going to the background while focused sets up notifications, and getting focus
 * back while still paused reloads the notification info.
 */
using UnityEngine;

public class OMgr : MonoBehaviour {
    

    EldaRaMgr mGameMgr;
    public bool mPaused = false;
    public bool mFocus = false;

    void Awake() {

        if (Application.systemLanguage == SystemLanguage.ChineseTraditional) {
            mGameMgr = new EldaRaMgr(this, eLang.TW);
        }else {
            mGameMgr = new EldaRaMgr(this, eLang.TW);
        }

    }

    void Start() {

        GameInfo.FPSMgr = gameObject.AddComponent<OUIFPS>();


        // Init only starts after CheckFile succeeds; on failure the app quits without running it.
        if (mGameMgr.CheckFile()) {
            GameInfo.CoroutineMgr.StartCoroutine(mGameMgr.Init(), null);
        }else {
            GameInfo.DebugMsg("FileCheck Error!");
            Application.Quit();
        }
    }

    void Update() {
        if(mGameMgr != null) {
            mGameMgr.Update(Time.deltaTime);
        }
    }

    void OnDestroy() {

        // Nulling after Free makes the free run once, whichever of OnDestroy or OnApplicationQuit
        // comes first.
        if (mGameMgr != null) {
            mGameMgr.Free();
            mGameMgr = null;
        }

    }


    void OnApplicationQuit() {

        if (mGameMgr != null) {
            mGameMgr.Free();
            mGameMgr = null;
        }

    }

    void OnApplicationPause(bool pauseStatus) {
        mPaused = pauseStatus;

        // Both flags must be true, so notifications are set only when a focused app is paused.
        if (mPaused && mFocus) {
            GameInfo.DataMgr.Data_Notification.SetRouleActNotifi();
        }

    }

    void OnApplicationFocus(bool focusStatus) {

        mFocus = focusStatus;

        if (mPaused && mFocus) {
            GameInfo.DataMgr.Data_Notification.LoadRouleInfo();
        }
    }

    void OnGUI() {
        if(GameInfo.DebugMgr != null) {
            GameInfo.DebugMgr.OnGUI();
        }

    }

    private void UnityReceiveMessage(string msg) {
        GameInfo.DebugMsg(msg);
    }

}
