using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

/// <summary>
/// Downloads one address piece by piece without blocking the frame: the caller polls state,
/// calls AsyncRead when Connected and takes each piece with GetReadData when HasRead. The state
/// is Done once the whole body has been read, Error (with error set) on failure.
/// </summary>
public class HttpDownloader
{
    private static readonly HttpClient client = new HttpClient();

    private byte[] buffer;
    private int readSize;
    private HttpResponseMessage response;
    private Stream body;
    private volatile HttpDownloadState mState = HttpDownloadState.None;

    public string error;
    public int contentLength;
    public int downloadedSize;

    public HttpDownloader(int bufsize)
    {
        buffer = new byte[bufsize];
    }

    public HttpDownloadState state { get { return mState; } }

    public void StartDownload(string url)
    {
        mState = HttpDownloadState.Connecting;
        Task.Run(async () =>
        {
            response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);
            response.EnsureSuccessStatusCode();
            contentLength = (int)(response.Content.Headers.ContentLength ?? -1);
            body = await response.Content.ReadAsStreamAsync();
            mState = HttpDownloadState.Connected;
        }).ContinueWith(SetError, TaskContinuationOptions.OnlyOnFaulted);
    }

    public void AsyncRead()
    {
        mState = HttpDownloadState.Reading;
        Task.Run(async () =>
        {
            readSize = await body.ReadAsync(buffer, 0, buffer.Length);
            downloadedSize += readSize;
            mState = (readSize > 0) ? HttpDownloadState.HasRead : HttpDownloadState.Done;
        }).ContinueWith(SetError, TaskContinuationOptions.OnlyOnFaulted);
    }

    /// <summary>Hands over the piece just read; the downloader is then ready for the next read.</summary>
    public bool GetReadData(out byte[] data, out int size)
    {
        data = buffer;
        size = readSize;
        if (mState != HttpDownloadState.HasRead)
            return false;

        mState = HttpDownloadState.Connected;
        return true;
    }

    public void Close()
    {
        if (body != null)
            body.Dispose();
        if (response != null)
            response.Dispose();
        body = null;
        response = null;
    }

    private void SetError(Task vTask)
    {
        Exception e = vTask.Exception.GetBaseException();
        error = e.Message;
        mState = HttpDownloadState.Error;
    }
}
