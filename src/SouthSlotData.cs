/*
 * Subclasses of slot base types with empty constructors; only TSouthSlotInfo adds a field,
 * TotalCycle.
 */
using UnityEngine;

public class TSouthSlotAutoStop : TBaseSlotAutoStop
{
    public TSouthSlotAutoStop()
	{

	}

}


public class TSouthSlotInfo : TBaseSlotInfo
{
    public int TotalCycle;

    public TSouthSlotInfo()
    {
		
    }
    
}
