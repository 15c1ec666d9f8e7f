/*
 * A value type pairing a ushort ID with two int amounts, Num and Num2.
 */
using UnityEngine;

public struct TRaffleDrawItem {

	public ushort ID;
	public int Num;
	public int Num2;

}
