/*
 * Packs several compressed source entries into one file and unpacks such a pack while it streams
 * over HTTP. GeneratePack writes a little-endian info block (infosSize, fileNum, one info record
 * per entry) followed by the compressed bodies in the same order. StartDownload is a Unity
 * coroutine that makes a fresh instance per attempt, starts the HttpDownloader through
 * DownloadThenSave, then polls CheckUpdate once per frame. Each chunk read goes to ReadData, which
 * buffers the info block until ZPackHeader.ReadInfos parses it, then streams each entry through a
 * ZSectionDecomp into its own file. DoFinish verifies completion, and Close releases the
 * downloader and any open decompressor.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using System.Text;
using UnityEngine;


public class ZlibFilesPack
{
    /// <summary>
    /// None lasts until the first Connected poll; ReadInfos buffers the info block; ReadFiles
    /// streams entry bodies; Done is set only by DoFinish.
    /// </summary>
    private enum UnpackState
    {
        None,
        ReadInfos,
        ReadFiles,
        Done
    }

    private const int zip_buffer_size=4096;
    private const int http_buffer_size=32768;
    /// <summary>
    /// The whole info block, header included, must fit in this many bytes: GeneratePack throws when
    /// it is larger, and ReadData throws if rmdata fills without a successful parse.
    /// </summary>
    private const int max_info_size = 4096;

    /// <summary>
    /// Accumulates info-block bytes across chunks; rmsize counts the filled bytes, nowf indexes the
    /// current entry and frcvsz counts its compressed bytes already fed.
    /// </summary>
    private byte[] rmdata = new byte[max_info_size];
    private UnpackState upstate = UnpackState.None;
    private int rmsize;
    private int nowf;
    private int frcvsz;

    public string targeturl;
    public string savepath;
    public string sext;

    private ZPackHeader zhder=new ZPackHeader();
    private ZFileInfo[] zinfs=null;
    private ZSectionDecomp zd=null;
    private HttpDownloader htd=null;

    private string savefile;
    private float startTime;
    private float rcvTime;

    private bool doFirst;


    /// <summary>
    /// Shared between the coroutine and its caller: the caller sets the timeouts in seconds (zero
    /// or less disables them) and isCancel, and the coroutine fills in the rest.
    /// </summary>
    public class AsyncRes
    {
        internal bool _isdone;
        internal string _error;
        internal int _contentLen;
        internal int _downloadLen;

        public bool isDone
        {
            get{ return _isdone;}
        }
        public string error
        {
            get{ return _error;}
        }
        public int contentLength
        {
            get{ return _contentLen;}
        }
        public int downloadedSize
        {
            get{ return _downloadLen;}
        }

        public float connTimeout;
        public float readTimeout;
        public bool isCancel;
    }


    internal static int readword(byte[] data,int off)
    {
        // Little-endian: bytes 0x34, 0x12 give 0x1234.
        int v=((int)(data[off] + (data[off+1]<<8)));
        return v;
    }
    internal static int readint(byte[] data,int off)
    {
        int v=(int)(data[off] + (data[off+1]<<8) + (data[off+2]<<16) + (data[off+3]<<24));
        return v;
    }
    /// <summary>
    /// Reads a 2-byte length, then that many UTF-8 bytes, and advances off past both.
    /// </summary>
    internal static string readstr(byte[] data,ref int off)
    {
        int ssz=readword(data,off);
        off+=2;
        string str=Encoding.UTF8.GetString(data,off,ssz);
        off+=ssz;
        return str;
    }

    internal static void writeword(Stream sm,int wd)
    {
        sm.WriteByte((byte)(wd & 0xff));
        sm.WriteByte((byte)(wd >> 8));
    }
    internal static void writeint(Stream sm,int i)
    {
        sm.WriteByte((byte)(i & 0xff));
        sm.WriteByte((byte)((i >> 8) & 0xff));
        sm.WriteByte((byte)((i >> 16) & 0xff));
        sm.WriteByte((byte)((i >> 24) & 0xff));
    }
    /// <summary>
    /// Writes the same layout that readstr reads back: a 2-byte length, then the UTF-8 bytes.
    /// </summary>
    internal static void writestr(Stream sm,string s)
    {
        byte[] d=Encoding.UTF8.GetBytes(s);
        ushort sz=(ushort)d.Length;
        sm.WriteByte((byte)(sz & 0xff));
        sm.WriteByte((byte)(sz>>8));
        sm.Write(d,0,d.Length);
    }

    public static void GeneratePack(string savepath,ZSourceData[] zsrc)
    {
        ZPackHeader zhder=new ZPackHeader();
        // The 4+4 covers the two header ints, so infosSize is the byte offset where the first
        // compressed body starts.
        zhder.infosSize=4+4;
        zhder.fileNum=zsrc.Length;
        ZFileInfo[] zfinfo=new ZFileInfo[zsrc.Length];

        for(int i=0;i<zsrc.Length;i++)
        {
            // Compression runs before getinfo so that the info record carries the compressed size.
            zsrc[i].compress();
            zfinfo[i]=zsrc[i].getinfo();
            zhder.infosSize+=zfinfo[i].getsavedsize();
        }

        FileStream fs=new FileStream(savepath,FileMode.Create);
        writeint(fs,zhder.infosSize);
        writeint(fs,zhder.fileNum);
        for(int i=0;i<zfinfo.Length;i++)
        {
            zfinfo[i].Save(fs);
        }
        // The stream position after the records must equal the computed size; otherwise the reader
        // would split the bodies at the wrong offsets.
        if(fs.Position!=zhder.infosSize || zhder.infosSize>max_info_size)
        {
            throw new Exception("ZlibFilesPack infos size not match");
        }

        // Bodies are concatenated with no separators; the reader splits them using each entry's
        // cmpSize.
        for(int i=0;i<zsrc.Length;i++)
        {
            fs.Write(zsrc[i].cmpdata,0,zsrc[i].cmpdata.Length);
        }

        fs.Flush();
        fs.Close();
    }


    /// <summary>
    /// Runs once per instance, on the first Connected poll, and switches ReadData into buffering
    /// the info block.
    /// </summary>
    private void DoFirstConnect(AsyncRes res)
    {
        if(!doFirst)
        {
            doFirst=true;
            upstate=UnpackState.ReadInfos;
            res._contentLen=htd.contentLength;
        }
    }

    /// <summary>
    /// Rejects rooted names and any ".." segment, splitting on both slash kinds; a null or empty
    /// name is accepted.
    /// </summary>
    private static bool IsRelativeEntryName(string name)
    {
        if(string.IsNullOrEmpty(name))
        {
            return true;
        }
        if(Path.IsPathRooted(name))
        {
            return false;
        }
        foreach(string part in name.Split('/','\\'))
        {
            if(part=="..")
            {
                return false;
            }
        }
        return true;
    }

    private void ReadData(byte[] data,int off,int len)
    {
        switch(upstate)
        {
        case UnpackState.ReadInfos:
            {
                // Copies only what still fits in rmdata; the rest of the chunk is handled below.
                int csz=len;
                if((rmsize+csz)>rmdata.Length)
                {
                    csz=rmdata.Length-rmsize;
                }
                Array.Copy(data,off,rmdata,rmsize,csz);
                rmsize+=csz;

                // The whole buffer is reparsed after each chunk; null means the info block is not
                // complete yet.
                zinfs=zhder.ReadInfos(rmdata,0,rmsize);
                if(zinfs!=null)
                {
                    upstate=UnpackState.ReadFiles;
                    nowf=0;
                    frcvsz=0;
                    zd=null;
                    // Bytes beyond infosSize belong to the first entry. For example, with
                    // infosSize 100, rmsize 90 before and a 50-byte chunk, rmsize becomes 140 and
                    // the recursion starts at off+10 with 40 bytes.
                    if((rmsize+len-csz)>zhder.infosSize)
                    {
                        ReadData(data,off+csz+zhder.infosSize-rmsize,(rmsize+len-csz)-zhder.infosSize);
                    }
                }
                else if(rmsize>=rmdata.Length)
                {
                    throw new Exception("info error: "+targeturl);
                }
            }break;

        case UnpackState.ReadFiles:
            // The output file is opened on an entry's first bytes; the name is appended directly
            // to savepath, so a directory path needs its own trailing separator.
            if(zd==null)
            {
                if(!IsRelativeEntryName(zinfs[nowf].name))
                {
                    throw new Exception("file name error: "+zinfs[nowf].name);
                }
                savefile=(savepath+zinfs[nowf].name);
                if(!string.IsNullOrEmpty(sext))
                {
                    savefile+=("."+sext);
                }
                FileStream fsout=new FileStream(savefile,FileMode.Create);
                zd=new ZSectionDecomp(zip_buffer_size,fsout);
            }
            // fsz is the number of compressed bytes still due for this entry; zsz is the part of
            // this chunk that belongs to it.
            int fsz=zinfs[nowf].cmpSize-frcvsz;
            int zsz=(fsz>len)?len:fsz;
            zd.Write(data,off,zsz);
            off+=zsz;
            frcvsz+=zsz;
            // The entry ends inside or exactly at the end of this chunk, so its decompressed size
            // is checked against rawSize before moving to the next entry.
            if(fsz<=len)
            {
                //complete
                zd.Finish();
                int dps=zd.DecompSize;
                zd.Close();
                zd=null;
                if(zinfs[nowf].rawSize!=dps)
                {
                    throw new Exception("decompress file size error");
                }
                nowf++;
                frcvsz=0;
            }
            // Bytes left after the entry belong to the following entries and go through the same
            // path.
            if(fsz<len)
            {
                ReadData(data,off,len-fsz);
            }
            break;
        }
    }

    /// <summary>
    /// Requires that all fileNum entries were completed and that none is left half-written.
    /// </summary>
    private void DoFinish()
    {
        if(nowf!=zhder.fileNum || zd!=null)
        {
            throw new Exception("pake file size error");
        }

        upstate=UnpackState.Done;
    }

    /// <summary>
    /// Fields are nulled after closing, so a second call does nothing.
    /// </summary>
    private void Close()
    {
        if(htd!=null)
        {
            htd.Close();
            htd=null;
        }
        if(zd!=null)
        {
            zd.Close();
            zd=null;
        }
    }

    private void DownloadThenSave(string tgurl,string dstfile,string ext)
    {
        targeturl=tgurl;
        savepath=dstfile;
        sext=ext;

        // startTime anchors the connect timeout measured in CheckUpdate.
        htd=new HttpDownloader(http_buffer_size);
        htd.StartDownload(targeturl);
        startTime=Time.time;
    }

    /// <summary>
    /// Makes one poll per frame and returns true once the attempt has ended, leaving res._error set
    /// on failure.
    /// </summary>
    private bool CheckUpdate(AsyncRes res)
    {
        bool ended=false;

        switch(htd.state)
        {
        case HttpDownloadState.Connecting:
            if(res.connTimeout>0 && Time.time>(startTime+res.connTimeout))
            {
                ended=true;
                res._error="connect timeout";
                Debug.LogWarning(res._error);
            }
        break;

        case HttpDownloadState.Connected:
            DoFirstConnect(res);
            // rcvTime is reset each time a read is issued, so readTimeout limits the wait for one
            // read, not the whole download.
            rcvTime=Time.time;
            htd.AsyncRead();
        break;

        case HttpDownloadState.Reading:
            if(res.readTimeout>0 && Time.time>(rcvTime+res.readTimeout))
            {
                ended=true;
                res._error="read timeout";
                Debug.LogWarning(res._error);
            }
        break;

        case HttpDownloadState.HasRead:
            {
                res._downloadLen=htd.downloadedSize;
                byte[] rdata;
                int rdsz;
                if(htd.GetReadData(out rdata,out rdsz))
                {
                    try
                    {
                        // Format errors thrown by ReadData end the attempt and carry their message
                        // into res.
                        ReadData(rdata,0,rdsz);
                    }
                    catch(Exception e)
                    {
                        ended=true;
                        res._error=e.Message;
                    }
                }
            }break;

        case HttpDownloadState.Done:
            res._downloadLen=htd.downloadedSize;
            ended=true;
            res._error=null;
            try
            {
                DoFinish();
            }
            catch(Exception e)
            {
                res._error=e.Message;
            }
        break;

        case HttpDownloadState.Error:
            ended=true;
            res._error=htd.error;
        break;
        }

        return ended;
    }


    /// <summary>
    /// Runs up to retrynum+1 attempts and stops early on success or cancel. Files from a failed
    /// attempt are recreated by the next one with FileMode.Create, and isDone is set however the
    /// loop ends.
    /// </summary>
    public static IEnumerator StartDownload(AsyncRes res,string tgurl,string dstpath,string ext,int retrynum)
    {
        res._isdone=false;

        int i=0;
        while(i<=retrynum)
        {
            res._error=null;

            ZlibFilesPack zpk=new ZlibFilesPack();

            zpk.DownloadThenSave(tgurl,dstpath,ext);

            yield return null;

            while(!zpk.CheckUpdate(res) && !res.isCancel)
            {
                yield return null;
            }

            yield return null;

            try
            {
                zpk.Close();
            }
            catch(Exception e)
            {
                res._error=e.Message;
            }

            // On cancel the loop stops even when an error message is set.
            if(res.isCancel || res._error==null)
            {
                break;
            }
            
            yield return null;

            i++;
        }

        res._isdone=true;
    }

}
