using UnityEngine;


public class Data_News : TLoader<rNews>
{
    public Data_News()
    { }

    public rNews[] GetIND_NewsData()
    {
        rNews[] vData = null;
        rNews[] vTempData = null;
        
        rNews vtD;
        int j = 0;
        
        return vData;
    }

    public rNews[] GetNewsData()
    {
        rNews[] vData = null;
        rNews[] vTempData = null;

        rNews vtData;
        int j = 0;

        double vTime = GameInfo.GameMgr.ServerTime.ToOADate(); //Current Time

		vTempData = new rNews[this.Count];
		if (GameInfo.RoleMgr.IsAskPhoneAuth) {
			if (Const_Common.CheckOpenNews()) {
                for (int i=0;i<this.Count;i++) {
                    vtData = GetDataByIndex(i);
                    if (vTime >= vtData.StartTime && vTime <= vtData.EndTime) {
                        #if UNITY_ANDROID
                        if(vtData.ButtonKind == 3)
                        {
                            if(Const_Common.CheckIsPhoneAuth())
                            {
                                continue;
                            }
                            if(GameInfo.RoleMgr.OD.MasterID > 0)
                            {
                                continue;
                            }
                        }                                                    
                        
                        if(vtData.ButtonKind == 902)
                        {       
                            if(GameInfo.RoleMgr.VIPLevel > 1)
                            {
                                continue;
                            }
                            if(!Const_Common.CheckIsPhoneAuth())
                            {
                                continue;
                            }
                        }
                        #else
                            if (vtData.ButtonKind == 3 && Const_Common.CheckIsPhoneAuth())
                                    continue;
                        #endif
                        vTempData[j] = vtData;
                        j++;
                    }
                }
                
                GameInfo.RoleMgr.IsAskPhoneAuth = false;
            } else {
                for (int i = 0; i < this.Count; i++) {                
                    vtData = GetDataByIndex(i);
                    if (vTime >= vtData.StartTime && vTime <= vtData.EndTime) {
                        if (Const_Common.CheckIsPhoneAuth()) {
                            if (vtData.ButtonKind == 902 && GameInfo.RoleMgr.VIPLevel == 1) {
                                vTempData[j] = vtData;
                                j++;
                                break;
                            }
                        } else {
                            if (vtData.ButtonKind == 3) {
                                vTempData[j] = vtData;
                                j++;
                                break;
                            }
                        }
                    }
                }
            }
		} else {
			for (int i = 0; i < this.Count; i++) {
				vtData = GetDataByIndex(i);
				if (vTime >= vtData.StartTime && vTime <= vtData.EndTime) {
					if (Const_Common.CheckIsPhoneAuth ()) {
						if (vtData.ButtonKind == 902 && GameInfo.RoleMgr.VIPLevel == 1) {
							vTempData [j] = vtData;
							j++;
							break;
						}
					} else {
						if (vtData.ButtonKind == 3) {
							vTempData [j] = vtData;
							j++;
							break;
						}
					}
				}
			}
		}
        
        vData = new rNews[j];
        for (int i = 0; i < vData.Length; i++)
        {
            vData[i] = vTempData[i];
        }
        return vData;
    }
}
