/*
 * Two labels that show one ranking entry's name and money. Both start null.
 */
using UnityEngine;

public class rRedDogRank
{
	public UILabel Name = null;
	public UILabel Money = null;

}
