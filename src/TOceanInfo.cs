/*
 * Holds one rOceanYube alongside the TBaseInfo data, created by the constructor.
 */
using UnityEngine;

//海洋之神的資料物件
public class TOceanInfo : TBaseInfo
{
	public rOceanYube OceanYube;

	public TOceanInfo()
	{
		OceanYube = new rOceanYube();
	}

}
