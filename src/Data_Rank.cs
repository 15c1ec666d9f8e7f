/*
 * Typed loader for rank rows; it adds nothing to its base.
 */
using UnityEngine;

public class Data_Rank : TLoader<rRank>
{
	public Data_Rank()
    {}
}
