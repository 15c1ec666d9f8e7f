/*
 * Defines an empty class with no state; its constructor does nothing.
 */
using UnityEngine;

public class TTalkingDataMgr
{
    public TTalkingDataMgr()
    {
    }
    
}
