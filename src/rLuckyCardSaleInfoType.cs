/*
 * Value-type record of one lucky-card sale offer: card type and number, price, remaining count,
 * required user level and VIP, big-lottery money, and an optional message buffer.
 */
using UnityEngine;
using LanmeLor.Memory;

public struct rLuckyCardSaleInfoType
{
    public ushort CardType;
    public ushort CardNumber;
    public int Price;
    public int LastCount;
    public ushort UserLevel;
    public ushort UserVip;
    public int BigLotteryMoney;
    public ByteArrayBuffer Msg;

    /// <summary>
    /// vMsg defaults to null, so an offer can be built first and given its message later.
    /// </summary>
    public rLuckyCardSaleInfoType(ushort vCardType,ushort vCardNumber,int vPrice,int vLastCount,ushort vLevel, ushort vVip, int vBigLotteryMoney,ByteArrayBuffer vMsg = null)
    {
        CardType = vCardType;
        CardNumber = vCardNumber;
        Price = vPrice;
        LastCount = vLastCount;
        UserLevel = vLevel;
        UserVip = vVip;
        BigLotteryMoney = vBigLotteryMoney;
        Msg = vMsg;
    }

    /// <summary>
    /// Because this is a struct, SetMsg changes only the copy it is called on.
    /// </summary>
    public void SetMsg(ByteArrayBuffer vMsg)
    {
        Msg = vMsg;
    }
}
