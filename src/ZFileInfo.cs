using System.IO;

/// <summary>
/// One file's record in a ZlibFilesPack header: its name, its size before and after compression.
/// Saved as the name (2-byte length + UTF-8), then rawSize and cmpSize, little-endian.
/// </summary>
public class ZFileInfo
{
    public string name;
    public int rawSize;
    public int cmpSize;

    public int getsavedsize()
    {
        return 2 + System.Text.Encoding.UTF8.GetByteCount(name) + 4 + 4;
    }

    public void Save(Stream sm)
    {
        ZlibFilesPack.writestr(sm, name);
        ZlibFilesPack.writeint(sm, rawSize);
        ZlibFilesPack.writeint(sm, cmpSize);
    }
}
