/*
 * Describes one downloadable resource file: its version string, file name, download path, size as
 * a long, and MD5 hash text.
 */
using System;

public struct rResData
{
    public string Version;          /// <summary>檔案版號</summary>
    public string FileName;         /// <summary>檔名</summary>
    public string Path;             /// <summary>下載路徑</summary>
    public long FileSize;           /// <summary>大小</summary>
    public string MD5Code;          /// <summary>MD5 Code</summary>
}
