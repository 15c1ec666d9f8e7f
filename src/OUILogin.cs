/*
 * Builds the server-selection list on the login UI. Awake gets the login UI from the UI manager
 * and loads only the server entries whose Internal value is 99. It then clones the first IP button
 * once for each extra entry, lays the buttons out in two columns and wires their click handlers,
 * and makes Container1 a vertical scroll view. Choosing a listed server, the recent server or the
 * input button copies an IP, a name and a web IP into the login UI and hides the IP container.
 * OnDestroy clears the list.
 */
using System.Collections.Generic;

using UnityEngine;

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
public class OUILogin : MonoBehaviour {
    /****************************************************************
     * Var ...
     ***************************************************************/
    #region Var ...

    private TUI_Login mUI = null;

    // Container_IP
    private UIButton[] mButton_ServerIP = null;
    /// <summary>
    /// Filled fresh in Awake and indexed by button position, so button i stands for entry i.
    /// </summary>
    public List<rServerIPList> mServerList = null;
    #endregion

    /****************************************************************
     * Mono ...
     ***************************************************************/
    #region Mono ...

    void Awake()
    {
        this.mUI = (TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login);

        this.Load_ServerList();

        if(this.mServerList != null)
        {
            GameObject vObject = this.mUI.FindChild("Panel_Login/Container_IP/Container1/ButtonIPs/Button_IP01").gameObject;

            // Button_IP01 already exists, so Count-1 clones give one button per entry; for
            // example, 5 servers create Button_IP02 to Button_IP05.
            for(int i=0;i<this.mServerList.Count-1;i++)
            {
                GameObject vClone = GameObject.Instantiate(vObject) as GameObject;
                vClone.name = "Button_IP"+(i+2).ToString("00");

                vClone.transform.parent = vObject.transform.parent;
                vClone.transform.localPosition = new Vector3(0,0,0);
                vClone.transform.localEulerAngles = new Vector3(0,0,0);
                vClone.transform.localScale = new Vector3(1,1,1);
            }

            // The code relies on these buttons coming back in child order, so that index i matches
            // both entry i and the Button_IP name built from i + 1.
            this.mButton_ServerIP = this.mUI.FindChild("Panel_Login/Container_IP/Container1/ButtonIPs").GetComponentsInChildren<UIButton>();
            for(int i=0;i<this.mServerList.Count;i++)
            {
                // Even indices go in the left column at x -170 and odd indices in the right column
                // at x 170, with y = 85 - (i/2)*90 using integer division; for example, i=3 lands
                // at (170, -5).
                if(i%2 ==0)
                {
                    this.mButton_ServerIP[i].transform.localPosition = new Vector3(-170,85-i/2*90,0);
                }
                else
                {
                    this.mButton_ServerIP[i].transform.localPosition = new Vector3(170,85-i/2*90,0);
                }
                this.mUI.FindChild("Panel_Login/Container_IP/Container1/ButtonIPs/Button_IP"+(i+1).ToString("00")).AddComponent<UIDragScrollView>();

                // The index is boxed as an int, which Button_SetIP unboxes to pick the entry.
                this.mUI.OnUIClick( "Panel_Login/Container_IP/Container1/ButtonIPs/Button_IP"+(i+1).ToString("00"), this.Button_SetIP, i );

                UILabel vLabel = this.mButton_ServerIP[i].transform.Find("Label").GetComponent<UILabel>();
                if(vLabel != null)
                {
                    // A name of one character or fewer shows the server IP in brackets instead.
                    if(this.mServerList[i].Name.Length >1)
                    {
                        vLabel.text = this.mServerList[i].Name;
                    }
                    else
                    {
                        vLabel.text = "["+this.mServerList[i].ServerIP+"]";
                    }
                }
            }

            // Button_SelectIP tweens the parent to the origin over 0.2 seconds.
            this.mUI.OnUIClick( "Panel_Login/Container_IP/Button", this.Button_SelectIP, 0 );
        }

        this.mUI.OnUIClick( "Panel_Login/Container_IP/Button_Recent", this.Button_Recent );
        this.mUI.OnUIClick( "Panel_Login/Container_IP/Container0/Item_IP/Button_InPut", this.Button_InPut );

        // The collider is 720 by 720 and centred 100 units down.
        BoxCollider vBox = this.gameObject.AddComponent<BoxCollider>();
        vBox.center = new Vector3(0,-100,0);
        vBox.size = new Vector3(720,720,0);

        UIScrollBar vScrollBarV = this.mUI.FindChild("Panel_Login/Container_IP/Scroll Bar").GetComponent<UIScrollBar>();

        // The scroll view has no drag effect and an always-visible bar; the UIDragScrollView on
        // Container1 and on each button lets drags scroll it.
        UIScrollView vScrollView = this.mUI.FindChild("Panel_Login/Container_IP/Container1").AddComponent<UIScrollView>();
        vScrollView.dragEffect = UIScrollView.DragEffect.None;
        vScrollView.movement = UIScrollView.Movement.Vertical;
        vScrollView.showScrollBars = UIScrollView.ShowCondition.Always;
        vScrollView.verticalScrollBar = vScrollBarV;
        this.mUI.FindChild("Panel_Login/Container_IP/Container1").AddComponent<UIDragScrollView>();
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    void OnDestroy()
    {
        this.mButton_ServerIP = null;

        if(this.mServerList != null)
        {
            this.mServerList.Clear();
            this.mServerList = null;
        }
    }

    #endregion

    /****************************************************************
     * Function ...
     ***************************************************************/
    #region Function ...

    /// 讀取伺服器列表
    private void Load_ServerList()
    {
        this.mServerList = new List<rServerIPList>();
        for(int i=0;i<GameInfo.DataMgr.Data_ServerIP.Count;i++)
        {
            rServerIP vData = GameInfo.DataMgr.Data_ServerIP.GetDataByIndex(i);
            // Entries whose Internal value is not 99 are skipped.
            if(vData.Internal != 99)
            {
                continue;
            }
            rServerIPList vList = new rServerIPList();
            vList.Name = vData.ServerName;
            vList.ServerIP = vData.ServerIP;
            vList.WebIP = vData.WebIP;
            this.mServerList.Add(vList);
        }
    }

    /// 選取伺服器
    private void Button_SetIP(object vObject)
    {
        int vIndex = (int)vObject;

        this.mUI.IP = this.mServerList[vIndex].ServerIP;
        this.mUI.ServerName = this.mServerList[vIndex].Name;
        this.mUI.WebIP = this.mServerList[vIndex].WebIP;
        this.mUI.Container_IP.SetActive(false);
    }

    /// 顯示/隱藏 伺服器列表
    private void Button_SelectIP(object vObject)
    {
        TweenPosition.Begin(gameObject.transform.parent.gameObject,0.2f,Vector3.zero);
    }

    /// 使用上次搜索
    private void Button_Recent(object vObject)
    {
        // These values come from the login UI's Recent fields.
        this.mUI.IP = this.mUI.RecentIP;
        this.mUI.ServerName = this.mUI.RecentServerName;
        this.mUI.WebIP = this.mUI.RecentWebIP;
        this.mUI.Container_IP.SetActive(false);
    }

    /// 開發IP輸入
    private void Button_InPut(object vObject)
    {
        // The current IP is kept and also used as the server name.
        this.mUI.IP = this.mUI.IP;
        this.mUI.ServerName = this.mUI.IP;
        this.mUI.WebIP = "192.168.41.91";
        this.mUI.Container_IP.SetActive(false);
    }
    #endregion
}
