/// <summary>
/// Derives from TBaseSlotAutoStop with an empty constructor and adds nothing of its own.
/// </summary>
public class TAskGodtAutoStop : TBaseSlotAutoStop
{
    public TAskGodtAutoStop()
    {
    }
    

}
