/// <summary>
/// The Hula slot's pool counters as the table list shows them (OUITableInfo.Button_Today_Hula).
/// </summary>
public class rHulaInOut
{
    public int TotalCycle;
    public int Cycle;
    public int BigPrize;
    public int RegJP;
}

/// <summary>
/// A Hula machine of the table list (read by TUI_Select from the table-info reply).
/// </summary>
public class THulaInfo : TBaseInfo
{
    public rHulaInOut SlotInOut;

    public THulaInfo()
    {
        SlotInOut = new rHulaInOut();
    }
}
