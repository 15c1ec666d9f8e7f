/// <summary>
/// The header of a ZlibFilesPack: infosSize (the whole header, these 8 bytes included), fileNum,
/// then one ZFileInfo record per file.
/// </summary>
public class ZPackHeader
{
    public int infosSize;
    public int fileNum;

    /// <summary>Null while data does not yet hold the whole header.</summary>
    public ZFileInfo[] ReadInfos(byte[] data, int off, int len)
    {
        if (len < 8)
            return null;

        infosSize = ZlibFilesPack.readint(data, off);
        fileNum = ZlibFilesPack.readint(data, off + 4);
        if (len < infosSize)
            return null;

        ZFileInfo[] infos = new ZFileInfo[fileNum];
        int pos = off + 8;
        for (int i = 0; i < fileNum; i++)
        {
            infos[i] = new ZFileInfo();
            infos[i].name = ZlibFilesPack.readstr(data, ref pos);
            infos[i].rawSize = ZlibFilesPack.readint(data, pos);
            infos[i].cmpSize = ZlibFilesPack.readint(data, pos + 4);
            pos += 8;
        }

        return infos;
    }
}
