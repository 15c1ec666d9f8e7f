/// <summary>
/// One row of the hero machine's base prize table: for a probability mode, the weights of its six prizes.
/// </summary>
public struct rHeroBaseProb
{
    public int ID;
    public int Mode;
    public int Prob0;
    public int Prob1;
    public int Prob2;
    public int Prob3;
    public int Prob4;
    public int Prob5;
}
