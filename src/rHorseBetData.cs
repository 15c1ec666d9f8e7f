/// <summary>One bet sent to the server: the cell (one-based) and its money.</summary>
public class rHorseBetData
{
    public byte Kind;
    public ushort Money;
}
