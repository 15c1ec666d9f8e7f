/*
 * Returns text by ID. The record found by key supplies Text or Text2, chosen by GameInfo.LangKind.
 */
using System;

public class Data_GameString : TLoader<rGameString>
{
    #region ●初始相關
    public Data_GameString() { }
    #endregion

    #region ●
    /// <summary>
    /// 依ID取得文字
    /// </summary>
    /// <param name="iID"></param>
    /// <returns></returns>
    public string GetTextByID(UInt16 iID, byte vKind = 1)
    {
        rGameString vGameString = GetDataByKey(iID);

        // Only CN reads Text2. TW, EN and any other LangKind value return Text.
        switch (GameInfo.LangKind)
        {
            case (int)rASetting.eLanguage.TW:
                return vGameString.Text;
            case (int)rASetting.eLanguage.CN:
                return vGameString.Text2;            
            case (int)rASetting.eLanguage.EN:
                return vGameString.Text;                
            default:
                return vGameString.Text;
        }
    }
    #endregion

}
