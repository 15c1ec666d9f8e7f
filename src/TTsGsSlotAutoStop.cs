/// <summary>
/// Extends TBaseSlotAutoStop with a QuickStop flag that starts false.
/// </summary>
public class TTsGsSlotAutoStop : TBaseSlotAutoStop  
{    
    public bool QuickStop;   // 快速停止

    public TTsGsSlotAutoStop()
    {


    }
}
