using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;

/// <summary>
/// Inflates one file of a ZlibFilesPack piece by piece as its compressed bytes arrive, writing
/// the output to the given stream. DecompSize counts the bytes written.
/// </summary>
public class ZSectionDecomp
{
    private Inflater inflater = new Inflater();
    private byte[] buffer;
    private Stream output;
    private int decompSize;

    public ZSectionDecomp(int bufsize, Stream sm)
    {
        buffer = new byte[bufsize];
        output = sm;
    }

    public int DecompSize { get { return decompSize; } }

    public void Write(byte[] data, int off, int len)
    {
        inflater.SetInput(data, off, len);
        Inflate();
    }

    public void Finish()
    {
        Inflate();
        output.Flush();
    }

    public void Close()
    {
        if (output != null)
        {
            output.Close();
            output = null;
        }
    }

    private void Inflate()
    {
        int n;
        while ((n = inflater.Inflate(buffer)) > 0)
        {
            output.Write(buffer, 0, n);
            decompSize += n;
        }
    }
}
