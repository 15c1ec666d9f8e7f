/*
 * Plain holders for data kept on the device: the phone binding, stored-value figures, on/off
 * switches for sound and display, and a saved close time.
 */
using UnityEngine;

/// <summary>
/// 要保存在Local端的資料。
/// </summary>
public class rPhoneAuthData//手機認證
{
    public bool PhoneAuth;//是否為手機認證
    public string PhoneNumber;//綁定的電話(加密顯示)

    public rPhoneAuthData()
    {
        PhoneAuth = false;
        PhoneNumber = string.Empty;
    }
}


public class rStoredValue
{
    public int[] Stored;
    public int[] Points;
    public byte[] Level;
    public double UpdateTime;

    public rStoredValue()
    {
        // Stored and Points have three slots and Level twelve, all zero until set; any index past
        // those sizes throws IndexOutOfRangeException.
        Stored = new int[3];
        Points = new int[3];
        Level = new byte[12];
        UpdateTime = 0.0f;
    }
}

public struct rSetting
{
    public bool IsMusic;
    public bool IsSound;
    public bool IsMoney;
    public bool IsActivity;
    public bool IsKeeper;

    /// <summary>
    /// All five flags get the same value, so new rSetting(false) equals default(rSetting) and new
    /// rSetting(true) turns everything on.
    /// </summary>
    public rSetting(bool vValue)
    {
        IsMusic = vValue;
        IsSound = vValue;
        IsMoney = vValue;
        IsActivity = vValue;
        IsKeeper = vValue;
    }
}

public struct rSave
{
    public double SPCloseTime;
    /// <summary>
    /// The argument is ignored; any call yields SPCloseTime 0, the same as default(rSave).
    /// </summary>
    public rSave(bool vValue)
    {
        SPCloseTime = 0.0;
    }
}
