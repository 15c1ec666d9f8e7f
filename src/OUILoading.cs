
/*
 * Spinning loading indicator. While IsLoading is true, Update turns the object about the back axis
 * at 200 degrees per second, scaled by Time.deltaTime so the speed does not depend on frame rate.
 * Setting IsLoading also activates or deactivates the whole GameObject.
 */
using UnityEngine;

using LanmeLor;
using LanmeLor.Memory;

/****************************************************************
 * 以下是此類別會用到的enum or public class
 ***************************************************************/
#region enum ...
#endregion
#region public class...
#endregion

/****************************************************************
 * MonoBehaviour說明
 ***************************************************************/
/// <summary>
/// OUILoading
/// </summary>
public class OUILoading : MonoBehaviour {
    /****************************************************************
     * Var ...
     ***************************************************************/
	#region Var ...
	
	private bool mIsLoading = true;
    public bool IsLoading {
        get { return mIsLoading; }
        set { this.SetIsLoading( value ); }
    }
    
    #endregion
    
    /****************************************************************
     * Mono ...
     ***************************************************************/
    #region Mono ...
    
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(mIsLoading)
        {
    		// For example, a 0.02-second frame turns the object 4 degrees clockwise as seen from
    		// the front.
    		this.transform.Rotate(Vector3.back * Time.deltaTime * 200);
        }
	}
    #endregion

    /****************************************************************
     * Function ...
     ***************************************************************/
    #region Function ...

    /// 轉圈圈
    private void SetIsLoading(bool vIsLoading)
    {
        this.mIsLoading = vIsLoading;
        // Deactivating also stops Unity calling Update, so the object hides and stops spinning
        // together; setting true shows it and starts the spin again.
        this.gameObject.SetActive(vIsLoading);

    }
    #endregion
}
