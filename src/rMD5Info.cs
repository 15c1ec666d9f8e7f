/// <summary>
/// One resource file's MD5 as the version record keeps it.
/// </summary>
public struct rMD5Info
{
    public string FlieName;
    public string MD5Code;
}
