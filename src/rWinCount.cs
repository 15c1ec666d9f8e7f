/*
 * Holds a base object and two number sprites, all left null by the constructor.
 */
using UnityEngine;

public class rWinCount
{
    public GameObject Base;
    public UISprite Number0;
    public UISprite Number1;
    public rWinCount()
    {
        Base = null;
        Number0 = null;
        Number1 = null;
    }
}
