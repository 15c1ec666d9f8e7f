using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Downloads a file and saves it at a path, trying again on failure (THTTPMgr's resource
/// downloads that are saved as they are).
/// </summary>
public static class SaveDownloader
{
    /// <summary>The state of one download: isDone once saved, error the last failure.</summary>
    public class AsyncRes
    {
        public bool isDone;
        public string error;
    }

    /// <summary>
    /// Downloads vUrl into vSavePath, up to vTryTimes attempts. With vIsKeepExist a file already at
    /// vSavePath is kept and counts as done.
    /// </summary>
    public static IEnumerator StartDownload(AsyncRes vRes, string vUrl, string vSavePath, bool vIsKeepExist, int vTryTimes)
    {
        vRes.isDone = false;
        vRes.error = null;
        if (vIsKeepExist && File.Exists(vSavePath))
        {
            vRes.isDone = true;
            yield break;
        }

        for (int i = 0; i < vTryTimes; i++)
        {
            using (WWW vWWW = new WWW(vUrl))
            {
                yield return vWWW;
                if (vWWW.error != null)
                {
                    vRes.error = vWWW.error;
                    continue;
                }

                Directory.CreateDirectory(Path.GetDirectoryName(vSavePath));
                File.WriteAllBytes(vSavePath, vWWW.bytes);
                vRes.error = null;
                vRes.isDone = true;
                yield break;
            }
        }
    }
}
