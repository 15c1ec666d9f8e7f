/*
 * Opens or closes the web-view UI from a string value. "1" opens it; any other value hides the
 * loading shell of an open web view and then closes it.
 */
using UnityEngine;

public class TWebViewSDK : MonoBehaviour {
    public TWebViewSDK() {
    }

    // Use this for initialization
    void Start () {
    
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OpenWebView(string iValue) {
        Debug.Log("OpenWebView->" + iValue);
        if (iValue == "1") {
            GameInfo.UIMgr.OpenUI(eUI.WebView);
        }
        else {
            var tUI_WebView = (TUI_WebView)GameInfo.UIMgr.GetUI(eUI.WebView);
            if (tUI_WebView != null) {
                GameInfo.UIMgr.HideLoading(tUI_WebView.Shell);
                GameInfo.UIMgr.CloseUI(eUI.WebView);
            }
        }
    }
}
