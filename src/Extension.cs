using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 擴充方法: text to numbers, the MD5 of a text, and OLE dates to DateTime.
/// </summary>
public static class Extension
{
    /// <summary>Text to int; text that is not a number gives 0.</summary>
    public static int ToInt(this string vText)
    {
        int vValue;
        int.TryParse(vText, NumberStyles.Any, CultureInfo.InvariantCulture, out vValue);
        return vValue;
    }

    /// <summary>Text to double; text that is not a number gives 0.</summary>
    public static double ToDouble(this string vText)
    {
        double vValue;
        double.TryParse(vText, NumberStyles.Any, CultureInfo.InvariantCulture, out vValue);
        return vValue;
    }

    /// <summary>The MD5 of the text's UTF-8 bytes, as upper-case hex.</summary>
    public static string ToMD5(this string vText)
    {
        byte[] vHash = MD5.HashData(Encoding.UTF8.GetBytes(vText));
        return Convert.ToHexString(vHash);
    }

    /// <summary>An OLE date (days since 1899-12-30) to DateTime.</summary>
    public static DateTime ToDateTime(this double vOADate)
    {
        return DateTime.FromOADate(vOADate);
    }

    /// <summary>The key of the first entry holding the value; false when none holds it.</summary>
    public static bool TryGetKey<K, V>(this System.Collections.Generic.Dictionary<K, V> vDict, V vValue, out K vKey)
    {
        foreach (System.Collections.Generic.KeyValuePair<K, V> vPair in vDict)
        {
            if (System.Collections.Generic.EqualityComparer<V>.Default.Equals(vPair.Value, vValue))
            {
                vKey = vPair.Key;
                return true;
            }
        }
        vKey = default(K);
        return false;
    }
}
