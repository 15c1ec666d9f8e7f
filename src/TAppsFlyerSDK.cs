/*
 * Unity component that receives AppsFlyer install-attribution callbacks and assembles event-value
 * dictionaries for purchases, phone login and role creation. The callbacks only log what they
 * receive. Each Add method fills a fresh dictionary with af_ keys taken from its arguments.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class TAppsFlyerSDK : MonoBehaviour {
    private static string mDevKey = "YOUR_APPSFLYER_DEV_KEY";

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// 第一次登入(安裝成功)
    /// </summary>
    /// <param name="conversionData">Conversion data.</param>
    public void didReceiveConversionData(string conversionData)
    {
        print("AppsFlyerTrackerCallbacks:: got conversion data = " + conversionData);

        // Classification is a plain substring test: any payload containing "Non" is logged as
        // non-organic, and everything else as organic.
        if (conversionData.Contains("Non"))
        {
            Debug.Log("Non-Organic Install");

        }
        else
        {
            Debug.Log("Organic Install");

        }
    }
 
    public void didReceiveConversionDataWithError(string conversionData)
    {
        print("didReceiveConversionDataWithError:: got conversion data = " + conversionData);
    }

    #region 2018/5/11 付費
    public void AddPoint(string iContentID, int iPoints)
    {
        //af_revenue 該事件產生的金額
        // af_content_type 產品類別
        // af_content_id 產品id
        // af_currency 幣別TWD
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        // Revenue is the point count as a decimal string, with the content type fixed to Point and
        // the currency fixed to TWD.
        eventValues.Add("af_revenue", iPoints.ToString());
        eventValues.Add("af_content_type", "Point");
        eventValues.Add("af_content_id", iContentID);
        eventValues.Add("af_currency", "TWD");
    }
    #endregion

    #region 2018/7/16 快捷登入
    public void AddPhone(string iPlayerID,string iPhoneNum)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        // Player id and phone number go under separate af_phone_ keys.
        eventValues.Add("af_phone_playerid", iPlayerID);
        eventValues.Add("af_phone_phonenum", iPhoneNum);
    }
    #endregion

    #region 2018/7/16 送出創角
    public void AddCreateRole(string iPlayerID)
    {
        Dictionary<string, string> eventValues = new Dictionary<string, string>();
        eventValues.Add("af_createrole_playerid", iPlayerID);
    }
    #endregion
}
