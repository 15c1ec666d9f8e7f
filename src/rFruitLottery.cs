/*
 * Holds a rate and a nine-byte lottery array.
 */
using UnityEngine;

public struct rFruitLottery
{
	public int      Rate;
    public byte[]     Lottery;

    /// <summary>
    /// The argument is unused. This constructor allocates Lottery, which default(rFruitLottery)
    /// leaves null.
    /// </summary>
    public rFruitLottery(bool aBool)
    {
		Rate = 0;
        Lottery = new byte[9];
    }
}
