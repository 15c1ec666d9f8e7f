using UnityEngine;

public class TFacebookSDK : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{	

	}
	
	// Update is called once per frame
	void Update ()
	{
	    
	}


	/// <summary>
	/// Expects "first|second"; input without a '|' makes arry[1] throw.
	/// </summary>
	private void Facebook_Login(string result)
	{
        string[] arry = result.Split('|');
        TUI_Login login = (TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login);
        // Login screen not open: credentials are dropped.
        if (login == null)
        {
            return;
        }
        login.FBLogin(arry[0],arry[1]);
	}


}
