/*
 * Pairs a name string with its symbol string, both set by the constructor.
 */
using UnityEngine;

public struct rSymbol
{
    public string Name;
    public string Symbol;
    public rSymbol(string vName, string vSymbol)
    {
        this.Name = vName;
        this.Symbol = vSymbol;
    }
}
