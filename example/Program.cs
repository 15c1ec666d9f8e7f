// The start: in Unity the scene holds a GameObject with OMgr and the engine calls its messages.
// This program does that part and no more: it makes that GameObject, drives the engine stand-in's
// frame loop and reads typed commands from standard input, one a line:
//   click PATH (the rest of the line) | type PATH TEXT | wait SECONDS | show | quit
using System;
using System.Diagnostics;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    // The game clock follows real time: each frame advances it by the real time since the last one.
    static readonly Stopwatch sClock = Stopwatch.StartNew();
    static double sLastFrame;

    public static int Main()
    {
        GameObject vScene = new GameObject("OMgr");
        vScene.AddComponent<OMgr>();
        RunFor(0.5f);
        // The game runs on while a command is being typed, as it does in the engine between a player's touches.
        var vLines = new System.Collections.Concurrent.BlockingCollection<string>();
        new System.Threading.Thread(() =>
        {
            string vRead;
            while ((vRead = Console.ReadLine()) != null) vLines.Add(vRead);
            vLines.CompleteAdding();
        }) { IsBackground = true }.Start();
        while (!vLines.IsCompleted && !Application.isQuitRequested)
        {
            if (!vLines.TryTake(out string vLine)) { Frame(); continue; }
            string[] vArgs = vLine.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            if (vArgs.Length == 0) continue;
            switch (vArgs[0])
            {
                case "click": Click(vLine.Trim().Substring(vArgs[0].Length).Trim()); break;
                case "type": Type(vArgs.Length > 1 ? vArgs[1] : "", vArgs.Length > 2 ? vArgs[2] : ""); break;
                case "wait": RunFor(vArgs.Length > 1 ? float.Parse(vArgs[1], System.Globalization.CultureInfo.InvariantCulture) : 1f); break;
                case "show": Console.Write(Show()); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("? " + vLine); break;
            }
            Frame();
        }
        if (!Application.isQuitRequested) Application.Quit();
        return 0;
    }

    /// <summary>Runs frames for the given seconds of real time, so that sockets and downloads have time too.</summary>
    public static void RunFor(float vSeconds)
    {
        Stopwatch vWatch = Stopwatch.StartNew();
        while (vWatch.Elapsed.TotalSeconds < vSeconds && !Application.isQuitRequested) Frame();
    }

    /// <summary>One frame, at least a sixtieth of a second after the last; its game time is the real time since the last one.</summary>
    static void Frame()
    {
        double vWait = sLastFrame + 1.0 / 60 - sClock.Elapsed.TotalSeconds;
        if (vWait > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(vWait));
        double vNow = sClock.Elapsed.TotalSeconds;
        Application.RunFrame((float)(vNow - sLastFrame));
        sLastFrame = vNow;
    }

    static GameObject Find(string vPath)
    {
        GameObject vObject = GameObject.Find(vPath);
        if (vObject == null) Console.WriteLine("no object at " + vPath);
        return vObject;
    }

    public static void Click(string vPath)
    {
        GameObject vObject = Find(vPath);
        if (vObject != null) UICamera.Notify(vObject, "OnClick", null);
    }

    public static void Type(string vPath, string vText)
    {
        GameObject vObject = Find(vPath);
        UIInput vInput = vObject != null ? vObject.GetComponent<UIInput>() : null;
        if (vInput != null) vInput.value = vText;
        else if (vObject != null) Console.WriteLine("no input at " + vPath);
    }

    /// <summary>The screen: the active objects with their labels' texts and sprites' names.</summary>
    public static string Show()
    {
        StringBuilder vText = new StringBuilder();
        foreach (GameObject vRoot in SceneManager.GetActiveScene().GetRootGameObjects())
            Show(vRoot.transform, "", vText);
        return vText.ToString();
    }

    static void Show(Transform vNode, string vPath, StringBuilder vText)
    {
        if (!vNode.gameObject.activeSelf) return;
        vPath = vPath.Length == 0 ? vNode.name : vPath + "/" + vNode.name;
        vText.Append(vPath);
        // GetComponents adds nothing, where GetComponent on a placeholder would.
        foreach (Component vPart in vNode.GetComponents<Component>())
        {
            if (vPart is UILabel) vText.Append(" [label] ").Append(((UILabel)vPart).text);
            else if (vPart is UISprite) vText.Append(" [sprite] ").Append(((UISprite)vPart).spriteName);
        }
        vText.Append('\n');
        for (int i = 0; i < vNode.childCount; i++) Show(vNode.GetChild(i), vPath, vText);
    }
}
