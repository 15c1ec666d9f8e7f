/*
 * Holds a phone verification result as both an int code and a string.
 */
using UnityEngine;

//玩家手機驗證資料
public class rPlayerPhoneAuth
{
    public int Result;                   //用來判定玩家是否已驗證
    public string ResultString;          //用來判定玩家準確的認證狀態
}
