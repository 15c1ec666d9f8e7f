/// <summary>
/// One row of the luck effect (head picture) table; EvolutionID is the effect it evolves into (0 none).
/// </summary>
public class rLuckEffect
{
    public int ID;
    public string Name;
    public string InfoStr;
    public string Icon;
    public string Model;
    public ushort EvolutionItem;
    public ushort EvolutionNum;
    public byte Level;
    public ushort EvolutionID;
}
