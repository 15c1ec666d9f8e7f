using UnityEngine;

//和的資料結構
public class rTie
{
	public GameObject Tie;
	//和
	public GameObject Tie_T;
	//T
	public GameObject Tie_I;
	//I
	public GameObject Tie_E;
	//E
	public GameObject[] Tie_Point;
	//點

	public rTie()
	{
		// Three point objects; only this array is created, the other Tie objects start null until
		// assigned.
		Tie_Point = new GameObject[3];
	}

}
