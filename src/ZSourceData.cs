using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

/// <summary>
/// One file to put in a ZlibFilesPack: its name and data; compress fills cmpdata (zlib).
/// </summary>
public class ZSourceData
{
    public string name;
    public byte[] rawdata;
    public byte[] cmpdata;

    public void compress()
    {
        using (MemoryStream ms = new MemoryStream())
        {
            using (DeflaterOutputStream zs = new DeflaterOutputStream(ms))
            {
                zs.IsStreamOwner = false;
                zs.Write(rawdata, 0, rawdata.Length);
            }
            cmpdata = ms.ToArray();
        }
    }

    public ZFileInfo getinfo()
    {
        ZFileInfo info = new ZFileInfo();
        info.name = name;
        info.rawSize = rawdata.Length;
        info.cmpSize = cmpdata.Length;
        return info;
    }
}
