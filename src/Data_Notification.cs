using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class rNotification
{
    public double StartTime;
    public double EndTime;
    public byte Days;
    public string pushTime;
    public string Title;
    public string Detail;

    public rNotification()
    {}
}

public struct rNotifiID
{
    public int NotifiID;

    public rNotifiID(int vID)
    {
        NotifiID = vID;
    }
}

public struct rRouleNotifi
{
    public int RoleID;
    public DateTime NextTime;
    public long NextTimeTick;

    public rRouleNotifi(bool vInit)
    {
        RoleID = 0;
        NextTime = default(DateTime);
        NextTimeTick = 0L;
    }
}

public class Data_Notification : TLoader<rNotification>
{    
    public rRouleNotifi mRouleSave;

    public Data_Notification()
    {}

    public IEnumerator SetLocalNotification()
    {
        mRouleSave = new rRouleNotifi(true);

        SetNotifiData();
        if(Count <= 0)
        {
            yield break;
        }
        
        System.Collections.Generic.List<rNotifiID> vList = new System.Collections.Generic.List<rNotifiID>();
        rNotification vData = GetDataByIndex(0);
        int vHour = (int)(((vData.pushTime.ToInt()-(vData.pushTime.ToInt()%100))/100)%100);
        int vMin = (int)(vData.pushTime.ToInt()%100);        

        DateTime vStartTime = DateTime.Now;
        DateTime vTime = vStartTime.AddDays(1);
        vTime = new DateTime(vTime.Year, vTime.Month, vTime.Day,vHour,vMin,0,0);

        for(int i=0;i<vData.Days;i++)
        {        
            TimeSpan span = (TimeSpan)(vTime - vStartTime);
            int vSec = (int)span.TotalSeconds;
          

            string vTitle = string.Empty;
            vTitle = Const_Common.GetDataString(65115);



            int vNum = RandomNotifiNum();

            Debug.Log("every-notificationId: "+vNum);
            if(SetNotification(vSec,Const_Common.GetDataGameString(vData.Title),Const_Common.GetDataGameString(vData.Detail),vNum))
            {
                rNotifiID vtD = new rNotifiID(vNum);
                vList.Add(vtD);
            }
            vTime = vTime.AddDays(1);
        }
        

        for(int j=1;j<Count;j++)
        {
            rNotification vD = GetDataByIndex(j);
            DateTime vST = DateTime.FromOADate(vD.StartTime);
            DateTime vET = DateTime.FromOADate(vD.EndTime);
            int vH = (int)(((vD.pushTime.ToInt()-(vD.pushTime.ToInt()%100))/100)%100);
            int vM = (int)(vD.pushTime.ToInt()%100);            

            if(vET < vStartTime)
            {
                continue;
            }
            
            int vDC = vET.Subtract(vST).Days;

            DateTime vdST = new DateTime(vET.Year, vET.Month, vET.Day,vH,vM,0,0);            
            int vDay = 0;
            do
            {
                if(vStartTime > vdST)
                {                    
                    break;
                }

                int vWeek = (int)vdST.DayOfWeek;
                if(vWeek == 0)
                {
                    vWeek = 7;
                }

                if(vD.Days == 0 || (vD.Days != 0 && vWeek == vD.Days))
                {                    
                    TimeSpan vtSpan = (TimeSpan)(vdST - vStartTime);
                    int vtSec = (int)vtSpan.TotalSeconds;
                    

                    string vTitle = string.Empty;
                    vTitle = Const_Common.GetDataString(65115);

                    
                    int vNum = RandomNotifiNum();

                    Debug.Log("every-notificationId: "+vNum);
                    if(SetNotification(vtSec,Const_Common.GetDataGameString(vD.Title),Const_Common.GetDataGameString(vD.Detail),vNum))
                    {
                        rNotifiID vtD = new rNotifiID(vNum);
                        vList.Add(vtD);
                    }
                }

                vdST = vdST.AddDays( -1 );
                vDay ++;
            }
            while(vDay <= vDC);
        }

        SaveNotifiData(vList.ToArray());        

        Debug.Log("Total-notification: "+vList.Count.ToString());
        vList = null;
        yield break;
    }



    private void SetNotifiData()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string vName = "NotifiID.txt";
        byte[] vD = Tools.Load(vPath,vName,(byte)0,false);
        if(vD == null)
        {
            return;
        }

        rNotifiID[] vData;
        string vStr = System.Text.Encoding.UTF8.GetString(vD);
        vData = Tools.DeserializeObject<rNotifiID[]>(vStr);
        for(int i=0;i < vData.Length;i++)
        {
            if((vData[i]).NotifiID != -1)
            {
                CancelNotifiByCode((vData[i]).NotifiID);
            }
        }
        
        SaveZeroData();
    }

    private void CancelNotifiByCode(int iCode)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.diamond.notifi.LocalNotification"))
        {
            jc.CallStatic("Cancel",new object[]{iCode});
        }
    }

    private void SaveNotifiData(rNotifiID[] vData)
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string vName = "NotifiID.txt";

        string vStr = Tools.SerializeObject(vData);
        Tools.Save(vPath,vName,System.Text.Encoding.UTF8.GetBytes(vStr),0);
    }

    private void SaveZeroData()
    {
        rNotifiID[] vData = new rNotifiID[]{default(rNotifiID)};
        vData[0].NotifiID = -1;
        SaveNotifiData(vData);
    }








    public void SetNotifiMsg(int vTitleID,int vMsgID,int vNextSec)
    {
        string vSlots = Const_Common.GetDataString(65115);
        string vTitle = Const_Common.GetDataGameString(vTitleID);
        string vMsg = Const_Common.GetDataGameString(vMsgID);
        Debug.Log("SetRouleNoti : " + vTitle);
        Debug.Log("SetRouleNoti : " + vMsg);
        int vNum = RandomNotifiNum();
        Debug.Log("every-notificationId: "+vNum);
        Debug.Log("SetRouleNoti End");
        
    }
    
    
    public void SetRouleActNotifi()
    {
        if(!GameInfo.RoleMgr.IsLogin)
        {
            return;
        }    

        TUI_Login vLogin = (TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login);
        if(vLogin != null)
        {
            return;
        }

        if(TActivityMgr.IsInActivity_ByActID(27) && GameInfo.RoleMgr.VIPLevel >= 2)
        {
			LoadRouleInfo();
			if(mRouleSave.NextTimeTick == GameInfo.RoleMgr.OD.LoginTrunSlotTime.Ticks)
			{
				return;
			}

            int vTitleID = 4301;
            int vMsgID = 4373;
            TimeSpan vSpan = (TimeSpan)(GameInfo.RoleMgr.OD.LoginTrunSlotTime - GameInfo.GameMgr.ServerTime);
            int vNextSec = (int)vSpan.TotalSeconds;
            if(vNextSec < 10)
            {
                vNextSec = 10;
            }
            Debug.Log("RouleNoti NextTime:" + vNextSec.ToString());
            if(GameInfo.RoleMgr.OD.LoginTrunSlotTime > GameInfo.GameMgr.ServerTime)
            {
                vMsgID = 4374;
            }
                

            SetNotifiMsg(vTitleID,vMsgID,vNextSec);
            SaveRouleInfo(GameInfo.RoleMgr.OD.LoginTrunSlotTime);
        }
    }


    public void SetRouleActNotifi_TEST()
    {   

        int vTitleID = 4301;
        int vMsgID = 4372;
        int vNextSec = 10;
        if(vNextSec < 10)
        {
            vNextSec = 10;
        }
        Debug.Log("Pause 2");
        if(GameInfo.RoleMgr.OD.LoginTrunSlotTime > GameInfo.GameMgr.ServerTime)
        {
            vMsgID = 4374;
        }
            
        Debug.Log("Pause 3");
        SetNotifiMsg(vTitleID,vMsgID,vNextSec);
    }



    public void SaveRouleInfo(DateTime vTime)
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string vName = "NotifiRoule.txt";
        mRouleSave.RoleID = GameInfo.RoleMgr.ManID;
        mRouleSave.NextTime = vTime;
        mRouleSave.NextTimeTick = vTime.Ticks;
        string vStr = Tools.SerializeObject(mRouleSave);
        Tools.Save(vPath,vName,System.Text.Encoding.UTF8.GetBytes(vStr),0);
		Debug.Log("SaveRouleNoti" + mRouleSave.NextTimeTick);
    }

    public void LoadRouleInfo()
    {
        string vPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Lobby/Save/";
        string vName = "NotifiRoule.txt";
        byte[] vD = Tools.Load(vPath,vName,(byte)0,false);
		Debug.Log("LoadRouleNoti Begin");
        if(vD == null)
        {
            return;
        }

        string vStr = System.Text.Encoding.UTF8.GetString(vD);
        mRouleSave = Tools.DeserializeObject<rRouleNotifi>(vStr);
		Debug.Log("LoadRouleNoti" + mRouleSave.NextTimeTick);
    }

    public int RandomNotifiNum()
    {
        int vNum = 0;

        vNum = UnityEngine.Random.Range(100000,999999);
        return vNum;
    }

    public bool SetNotification(int iSec,string iTitle,string iContent,int NotifiCode)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.diamond.notifi.LocalNotification"))
        {
            jc.CallStatic("Add",new object[] {iSec,iTitle,iContent,"icon",NotifiCode});
            return true;
        }
    }


}

#if UNITY_IPHONE
public static class iOSLocalzNotification {
    public static void checkNotificationRegister()
    {
        if (!isRegisterNotification) {
            RegisterNotification();
        }
    }

    private static void RegisterNotification()
    {
        UnityEngine.iOS.NotificationServices.RegisterForNotifications(UnityEngine.iOS.NotificationType.Alert |
                                                                      UnityEngine.iOS.NotificationType.Badge |
                                                                      UnityEngine.iOS.NotificationType.Sound);
        isRegisterNotification = true;
    }

    public static void ClearNotification()
    {
        checkNotificationRegister();
        UnityEngine.iOS.NotificationServices.ClearLocalNotifications();

    }

    public static void ScheduleLocalNotification(string title, string context, bool hasAction, int iSecond)
    {
        checkNotificationRegister();

        UnityEngine.iOS.LocalNotification ln = new UnityEngine.iOS.LocalNotification();
        ln.fireDate = System.DateTime.Now.AddSeconds(iSecond);
        ln.alertAction = title;
        ln.alertBody = context;
        ln.soundName = UnityEngine.iOS.LocalNotification.defaultSoundName;
        ln.hasAction = hasAction;
        UnityEngine.iOS.NotificationServices.ScheduleLocalNotification(ln);
    }

    private static bool isRegisterNotification = false;
}
#else
public static class iOSLocalzNotification {
    public static void checkNotificationRegister()
    {
        
    }
    

    private static void RegisterNotification()
    {        
        
    }
    

    public static void ClearNotification()
    {
        
        

    }

    public static void ScheduleLocalNotification(string title, string context, bool hasAction,int iSecond)
    {
        
    }
	
	private static bool isRegisterNotification = false;
}
#endif
