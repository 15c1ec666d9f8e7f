using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs the program as the README starts it, in-process: a static server on loopback for the web
/// folder, the game server's stand-in with a reply file, and the scene's OMgr driven frame by frame
/// with the example's own commands (click, type, show).
/// </summary>
public sealed class GameRun : IDisposable
{
    public const string Login = "UI_Root/Item_Root/MainCamera/UI_Login/Panel_Login";
    public const string MsgText = "UI_Root/Item_Root/BoxCamera/UI_Msg/Panel_MessageBox/Text";
    public const string TopBar = "UI_Root/Item_Root/MainCamera/UI_Common/Panel_TopBar/Container/Container";

    readonly string mTemp = Path.Combine(Path.GetTempPath(), "gamerun-" + Guid.NewGuid().ToString("N"));
    readonly List<string> mServerLog = new List<string>();
    readonly List<string> mWebAsked = new List<string>();
    HttpListener mWeb;
    Process mServer;
    int mMarks, mMarked;

    /// <summary>The lines that the server stand-in logged: "&lt;- (main,sub)" for each request.</summary>
    public string[] ServerLog { get { lock (mServerLog) { Sync(); return mServerLog.ToArray(); } } }

    /// <summary>The server logs a request before it answers it, but its log comes through a pipe and may lag behind
    /// the answer: a mark sent to the server and read back brings every line that it logged before.</summary>
    void Sync()
    {
        if (mServer == null || mServer.HasExited) return;
        int vMark = ++mMarks;
        mServer.StandardInput.WriteLine("sync " + vMark);
        mServer.StandardInput.Flush();
        Stopwatch vWatch = Stopwatch.StartNew();
        while (mMarked < vMark && vWatch.ElapsedMilliseconds < 5000) Monitor.Wait(mServerLog, 100);
    }

    /// <summary>Bytes that the web server gives for a path (without query) in place of the web folder's file.</summary>
    public readonly Dictionary<string, byte[]> WebServes = new Dictionary<string, byte[]>();

    /// <summary>The paths (with queries) that the client asked the web server for.</summary>
    public string[] WebAsked { get { lock (mWebAsked) return mWebAsked.ToArray(); } }

    /// <summary>Starts everything and runs until the login screen shows. A persistent folder that is given
    /// (to start again on a device's saved files) is kept.</summary>
    public GameRun(string vReplyFile = "login.json", string vPersistent = null)
    {
        StartWeb(Path.Combine(AppContext.BaseDirectory, "web"), out int vWebPort);

        // The shipped setting points the web server at 127.0.0.1:8080; this copy points it at this run's port.
        string vAssets = Path.Combine(mTemp, "StreamingAssets");
        CopyFolder(Path.Combine(AppContext.BaseDirectory, "StreamingAssets"), vAssets);
        string vHttp = Path.Combine(vAssets, "HTTPR.txt");
        File.WriteAllText(vHttp, File.ReadAllText(vHttp).Replace("127.0.0.1:8080", "127.0.0.1:" + vWebPort));
        Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS_PATH", vAssets);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", vPersistent ?? Path.Combine(mTemp, "persistent"));

        int vGamePort = StartServer(Path.Combine(AppContext.BaseDirectory, "Data", vReplyFile));

        new GameObject("OMgr").AddComponent<OMgr>();
        // A start that fails leaves nothing behind for the next test.
        if (!RunUntil(() => Find(Login + "/Version/Label") != null, 120)) { Dispose(); Assert(false, "the login screen did not open"); }
        // The server list's web address names 127.0.0.1:8080 as the shipped setting does: this run's web server instead.
        ((TUI_Login)GameInfo.UIMgr.GetUI(eUI.Login)).WebIP = "127.0.0.1:" + vWebPort;
        // The client's port is fixed in TNetMgr; this run's server listens on a free one.
        typeof(TNetMgr).GetField("mPort", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .SetValue(GameInfo.NetMgr, vGamePort);
    }

    /// <summary>Runs frames (a thirtieth of a second of game time each) until the condition holds.</summary>
    public bool RunUntil(Func<bool> vDone, float vSeconds = 20)
    {
        Stopwatch vWatch = Stopwatch.StartNew();
        for (int n = 1; !vDone(); n++)
        {
            if (vWatch.Elapsed.TotalSeconds > vSeconds) return false;
            Frame(vWatch, n);
        }
        return true;
    }

    /// <summary>Runs frames for the given game time.</summary>
    public void Wait(float vSeconds)
    {
        Stopwatch vWatch = Stopwatch.StartNew();
        for (int n = 1; n <= vSeconds * 30; n++) Frame(vWatch, n);
    }

    /// <summary>One frame, game time kept at most twelve times real time: the table games count their connection
    /// check (20 s) in game time between the pings, which go once a real second.</summary>
    static void Frame(Stopwatch vWatch, int n)
    {
        Application.RunFrame(1f / 30f);
        double vAhead = n / 360.0 - vWatch.Elapsed.TotalSeconds;
        Thread.Sleep(vAhead > 0.001 ? TimeSpan.FromSeconds(vAhead) : TimeSpan.FromMilliseconds(1));
    }

    public void Click(string vPath) { Program.Click(vPath); Application.RunFrame(1f / 30f); }
    public void Type(string vPath, string vText) { Program.Type(vPath, vText); }
    public string Screen() { return Program.Show(); }
    public GameObject Find(string vPath) { return GameObject.Find(vPath); }

    /// <summary>The body in hex of the request's last sending, as the server logged it, or null where it wasn't sent.</summary>
    public string Body(int vMain, int vSub)
    {
        string vLine = ServerLog.LastOrDefault(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
        return vLine == null ? null : vLine.Substring(vLine.IndexOf("bytes: ") + 7).Trim();
    }

    /// <summary>Whether one of the bubble messages (OUIBubble's seven slots) says the text.</summary>
    public bool BubbleSays(string vText)
    {
        return Enumerable.Range(0, 7).Any(i => (Label("UI_Root/Item_Root/BoxCamera/UI_CommonBox/Panel_BubbleUp/Panel_List/Item_Content/Content0" + i) ?? "").Contains(vText));
    }

    /// <summary>The sprite's name at the path, or null where there is none.</summary>
    public string Sprite(string vPath)
    {
        GameObject vObject = Find(vPath);
        UISprite vSprite = vObject == null ? null : vObject.GetComponent<UISprite>();
        return vSprite == null ? null : vSprite.spriteName;
    }

    /// <summary>The label's text at the path, or null where there is none.</summary>
    public string Label(string vPath)
    {
        GameObject vObject = Find(vPath);
        UILabel vLabel = vObject == null ? null : vObject.GetComponents<UILabel>().FirstOrDefault();
        return vLabel == null ? null : vLabel.text;
    }

    /// <summary>Whether the server stand-in got the request (main, sub).</summary>
    public bool Sent(int vMain, int vSub)
    {
        return ServerLog.Any(l => l.Contains("<- (" + vMain + "," + vSub + ")"));
    }

    /// <summary>The account login as a player makes it, up to the server's answer.</summary>
    public void AccountLogin(string vAccount = "tester", string vPassword = "secret")
    {
        Click(Login + "/Container_Select/Container/Button_Diamond");
        Type(Login + "/Container_Diamond/Container/Item_Account/Input", vAccount);
        Type(Login + "/Container_Diamond/Container/Item_Password/Input", vPassword);
        Click(Login + "/Container_Diamond/Container/Button_Login");
        Assert(RunUntil(() => Sent(1, 1), 10), "the login request did not leave");
    }

    /// <summary>The account login, then runs until the lobby has replaced the login screen.</summary>
    public void LoginToLobby()
    {
        AccountLogin();
        Assert(RunUntil(() => Find(Login) == null && GameInfo.UIMgr.GetUI(eUI.Lobby) != null, 40), "the lobby did not open");
    }

    public static void Assert(bool vCondition, string vWhat)
    {
        if (!vCondition) throw new Xunit.Sdk.XunitException(vWhat);
    }

    public void Dispose()
    {
        foreach (GameObject vRoot in SceneManager.GetActiveScene().GetRootGameObjects()) UnityEngine.Object.Destroy(vRoot);
        Application.RunFrame(1f / 30f);
        try { mServer?.Kill(); } catch (InvalidOperationException) { }
        mWeb?.Close();
        try { Directory.Delete(mTemp, true); } catch (IOException) { }
    }

    void StartWeb(string vFolder, out int vPort)
    {
        TcpListener vProbe = new TcpListener(IPAddress.Loopback, 0);
        vProbe.Start();
        vPort = ((IPEndPoint)vProbe.LocalEndpoint).Port;
        vProbe.Stop();
        mWeb = new HttpListener();
        mWeb.Prefixes.Add("http://127.0.0.1:" + vPort + "/");
        mWeb.Start();
        new Thread(() =>
        {
            while (mWeb.IsListening)
            {
                HttpListenerContext vContext;
                try { vContext = mWeb.GetContext(); } catch (Exception) { return; }
                lock (mWebAsked) mWebAsked.Add(vContext.Request.Url.PathAndQuery);
                string vFile = Path.Combine(vFolder, Uri.UnescapeDataString(vContext.Request.Url.AbsolutePath).TrimStart('/'));
                byte[] vData;
                lock (WebServes) if (!WebServes.TryGetValue(vContext.Request.Url.AbsolutePath, out vData)) vData = File.Exists(vFile) ? File.ReadAllBytes(vFile) : null;
                try
                {
                    if (vData != null) vContext.Response.OutputStream.Write(vData, 0, vData.Length);
                    else vContext.Response.StatusCode = 404;
                    vContext.Response.Close();
                }
                // The run is closing down: nobody waits for this answer any more.
                catch (Exception e) when (e is ObjectDisposedException || e is HttpListenerException || e is IOException) { }
            }
        }) { IsBackground = true }.Start();
    }

    int StartServer(string vReplyFile)
    {
        ProcessStartInfo vInfo = new ProcessStartInfo("dotnet")
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            RedirectStandardInput = true,
            UseShellExecute = false,
        };
        foreach (string vArg in new[] { Path.Combine(AppContext.BaseDirectory, "GameServer.dll"), "0", vReplyFile }) vInfo.ArgumentList.Add(vArg);
        mServer = Process.Start(vInfo);
        int vPort = 0;
        ManualResetEventSlim vReady = new ManualResetEventSlim();
        mServer.OutputDataReceived += (s, e) =>
        {
            if (e.Data == null) return;
            int m = e.Data.IndexOf(" mark: sync ");
            lock (mServerLog)
            {
                if (m >= 0) { mMarked = int.Parse(e.Data.Substring(m + 12)); Monitor.PulseAll(mServerLog); return; }
                mServerLog.Add(e.Data);
            }
            int i = e.Data.IndexOf("listening on 127.0.0.1:");
            if (i >= 0) { vPort = int.Parse(e.Data.Substring(i + 23).Split(' ')[0]); vReady.Set(); }
        };
        mServer.BeginOutputReadLine();
        if (!vReady.Wait(30000)) Assert(false, "the server stand-in did not start: " + mServer.StandardError.ReadToEnd());
        return vPort;
    }

    static void CopyFolder(string vFrom, string vTo)
    {
        foreach (string vFile in Directory.GetFiles(vFrom, "*", SearchOption.AllDirectories))
        {
            string vTarget = Path.Combine(vTo, Path.GetRelativePath(vFrom, vFile));
            Directory.CreateDirectory(Path.GetDirectoryName(vTarget));
            File.Copy(vFile, vTarget);
        }
    }
}
