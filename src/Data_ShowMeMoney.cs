/*
 * Typed loader for show-me-money rows; it adds nothing to its base.
 */
using UnityEngine;

public class Data_ShowMeMoney : TLoader<rShowMeMoney>
{
    public Data_ShowMeMoney()
    {}
}
