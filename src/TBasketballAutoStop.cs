using UnityEngine;

/// <summary>
/// 籃球自動停輪
/// </summary>
public class TBasketballAutoStop : TBaseSlotAutoStop
{
    /// <summary>
    /// The constructor is empty, so every stop behaviour comes from TBaseSlotAutoStop.
    /// </summary>
    public TBasketballAutoStop()
    {
    }
}
