/*
 * Groups one game's resource kind, game type, icon and effect names, page and ID, each copied as
 * passed by the constructor.
 */
using UnityEngine;

public struct rGameSet
{
    public eResData ResKind;
    public int GameType;
    public string Icon;
    public string Effect;
    public int Page;
    public int ID;

    public rGameSet(eResData vResKind, int vGameType, string vIcon, string vEffect, int vPage, int vID)
    {
        ResKind = vResKind;
        GameType = vGameType;
        Icon = vIcon;
        Effect = vEffect;
        Page = vPage;
        ID = vID;
    }
}
