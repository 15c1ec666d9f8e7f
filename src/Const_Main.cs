/*
 * Two small value types: a player ID paired with a head-picture texture, and a wrapper around a
 * slot game type number.
 */
using UnityEngine;

public struct rHeadPicData
{
    public int PlayerID;
    public Texture2D HeadPic;

    public rHeadPicData(int vPlayerID, Texture2D vHeadPic)
    {
        PlayerID = vPlayerID;
        HeadPic = vHeadPic;
    }
}

public struct rSlotAutoData
{
    public int GameType;

    public rSlotAutoData(int vGameType)
    {
        GameType = vGameType;
    }
}
