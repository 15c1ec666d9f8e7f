/*
 * Looks up server rows in both directions: an IP maps to a name, web IP or hall, and a hall maps
 * to an IP or name. Each lookup scans the rows in index order and returns the first match. A miss
 * returns an empty string, or hall 0.
 */
using UnityEngine;

public class Data_ServerIP : TLoader<rServerIP>
{
    /// <summary>
    /// Each lookup reuses this field for the row it is testing, so afterwards it holds the last row
    /// examined.
    /// </summary>
    rServerIP vData;

    public Data_ServerIP()
    {}

    public string GetServerNameByIP(string vIP)
    {
        for (int i = 0; i < this.Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerIP == vIP)
            {
               return vData.ServerName;
            }
        }
        return string.Empty;
    }

    public string GetWebIPByIP(string vIP)
    {
        for (int i = 0; i < this.Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerIP == vIP)
            {
                return vData.WebIP;
            }
        }
        return string.Empty;
    }

    /* GetIPByHall */
    public string  GetIPByHall(byte vHall)
    {
        for (int i = 0; i < this.Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerHall == vHall)
            {
            	return vData.ServerIP;
            }
        }
        return string.Empty;
    }

    public string GetServerNameByHall(byte vHall)
    {
        for (int i = 0; i < this.Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerHall == vHall)
            {
                return vData.ServerName;
            }
        }
        return string.Empty;
    }

    public byte GetHallByIp(string vIP)
    {
        for (int i = 0; i < this.Count; i++)
        {
            vData = GetDataByIndex(i);
            if (vData.ServerIP == vIP)
            {
                return vData.ServerHall;
            }
        }
        // A miss returns 0, so it can't be told apart from a row whose hall is 0.
        return 0;
    }
}
