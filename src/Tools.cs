/*
 * Static helpers for a Unity client. File I/O is built on Save and Load, which take an optional
 * XOR key; both screen-capture paths encode a PNG and write it through Save. Poster coroutines
 * fill a TResObject from a web request, and the bit-flag helpers read or write single bits in a
 * byte or a byte array. The chat-symbol conversion pads text using GetStringLength, and the time
 * helpers turn a DateTime difference into display text. The ScreenShot entry points need a
 * MonoBehaviour to host their coroutine, and Poster must be started as a coroutine by the caller.
 */
using System;
using System.IO;
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System.Text.RegularExpressions;
using System.Collections;
using Valtatra.WebView;

/// <summary>
/// 工具工廠
/// </summary>
public static class Tools {
    private static string _errorMessage;

    /// <summary>
    /// 點擊指紋辨識
    /// </summary>
    public static void TouchID() {
    }

    /// <summary>
    /// 開啟網頁
    /// </summary>
    public static void openWeb(string url) {
        // A new Android web view is built on each call, initialised with an empty name, pointed at
        // the URL and then made visible.
        WebViewAndroid kWebView = new WebViewAndroid();
        kWebView.Init(string.Empty);
        kWebView.LoadURL(url);
        kWebView.SetVisibility(true);
    }
    public static void openApp(string vName) {
    }

    /// <summary>
    /// 存圖
    /// </summary>
    public static void ScreenShot(MonoBehaviour vMono, string vPath, string vFileName, Rect vRect, EVT_ScreenShot vCallback = null) {
        // The directory is created and any old file is removed before the coroutine starts; Save
        // repeats both checks when it writes.
        if (!Directory.Exists(vPath)) {
            Directory.CreateDirectory(vPath);
        }
        if (File.Exists(vPath + vFileName)) {
            File.Delete(vPath + vFileName);
        }
        // The capture runs as a coroutine on vMono, so it stops if that behaviour's GameObject is
        // disabled or destroyed before the frame ends.
        vMono.StartCoroutine(ScreenShot(vPath, vFileName, vRect, vCallback));
    }

    /// <summary>
    /// 存圖
    /// </summary>
    private static IEnumerator ScreenShot(string vPath, string vFileName, Rect vRect, EVT_ScreenShot vCallback) {
        // Waiting for the end of the frame lets ReadPixels read the finished frame from the screen
        // instead of a partly drawn one.
        yield return new WaitForEndOfFrame();

        Texture2D vTex2D = new Texture2D((int)vRect.width, (int)vRect.height, TextureFormat.RGB24, false);
        // ReadPixels copies the vRect region of the active render target, which here is the
        // screen, into the texture at its lower-left corner; the rect is in pixels with Unity's
        // bottom-left origin.
        vTex2D.ReadPixels(vRect, 0, 0);//Canvas 範圍
        // Apply uploads the pixels that were read so the texture the callback receives shows them.
        vTex2D.Apply();
        byte[] vData = vTex2D.EncodeToPNG();
        Save(vPath, vFileName, vData);
        if (vCallback != null) {
            // The texture is not destroyed here, so the callback receives it and becomes
            // responsible for it.
            vCallback(vTex2D);
        }
    }

    /// <summary>
    /// 存圖
    /// </summary>
    public static void ScreenShot(MonoBehaviour vMono, string vPath, string vFileName, Rect vRect, float vViewSize, Transform vParent, EVT_ScreenShot vCallback = null) {
        if (!Directory.Exists(vPath)) {
            Directory.CreateDirectory(vPath);
        }
        if (File.Exists(vPath + vFileName)) {
            File.Delete(vPath + vFileName);
        }
        // This overload renders through a temporary camera under vParent rather than reading the
        // screen as it is.
        vMono.StartCoroutine(ScreenShot(vPath, vFileName, vRect, vViewSize, vParent, vCallback));
    }

    /// <summary>
    /// 存圖
    /// </summary>
    /// <param name="vPath">存檔路徑</param>
    /// <param name="vFileName">存檔檔名</param>
    /// <param name="vRect">截圖的範圍</param>
    /// <param name="vViewSize">攝影機視窗大小 Ref:GameBoard.Camera.orthographicSize(需乘以vParent.localScale.x)</param>
    /// <param name="vParent">子母畫面的父元件</param>
    /// <param name="vCallback">引發的事件</param>
    /// <returns></returns>
    private static IEnumerator ScreenShot(string vPath, string vFileName, Rect vRect, float vViewSize, Transform vParent, EVT_ScreenShot vCallback) {
        yield return new WaitForEndOfFrame();
        // The temporary camera object sits under vParent with zeroed local position and rotation
        // and unit scale, so it views the parent's own space.
        GameObject vObject = new GameObject("Screenshot");
        vObject.transform.parent = vParent;
        vObject.transform.localPosition = Vector3.zero;
        vObject.transform.localEulerAngles = Vector3.zero;
        vObject.transform.localScale = Vector3.one;
        Camera vCamera = vObject.AddComponent<Camera>();
        vCamera.GetComponent<Camera>().orthographic = true;
        // A near plane of -10 and a far plane of 10 let the orthographic camera see objects on
        // both sides of its own plane.
        vCamera.GetComponent<Camera>().nearClipPlane = -10;
        vCamera.GetComponent<Camera>().farClipPlane = 10;//大於-nearClip
        vCamera.GetComponent<Camera>().depth = 0;
        // The view size is scaled by the parent's x scale; for example, vViewSize 5 with a parent
        // scale of 0.5 gives an orthographic size of 2.5.
        vCamera.GetComponent<Camera>().orthographicSize = vViewSize * vParent.localScale.x;
        // The active render target is saved first so it can be put back after reading.
        RenderTexture vCurrentRT = RenderTexture.active;
        vCamera.targetTexture = new RenderTexture((int)vRect.width, (int)vRect.height, 24);
        // Making the camera's texture active means the ReadPixels below reads the camera's output,
        // not the screen.
        RenderTexture.active = vCamera.targetTexture;
        vCamera.Render();
        Texture2D vTex2D = new Texture2D((int)vRect.width, (int)vRect.height, TextureFormat.RGB24, false);
        vTex2D.ReadPixels(vRect, 0, 0);
        vTex2D.Apply();
        // The previous render target is restored before the temporary texture is released, so
        // later rendering is unaffected.
        RenderTexture.active = vCurrentRT;
        RenderTexture vTargetRT = vCamera.targetTexture;
        vCamera.targetTexture = null;
        // The render texture is detached, released and destroyed here; the camera object itself is
        // destroyed only after the PNG is saved.
        vTargetRT.Release();
        UnityEngine.Object.Destroy(vTargetRT);
        byte[] vData = vTex2D.EncodeToPNG();
        Save(vPath, vFileName, vData);
        UnityEngine.Object.Destroy(vObject);
        if (vCallback != null) {
            vCallback(vTex2D);
        }
    }

    /// <summary>
    /// 存檔
    /// </summary>
    public static void Save(string vPath, string vFileName, byte[] vData, int vXor = 0) {
        // The path is built by plain concatenation of vPath and vFileName, so vPath must end with
        // a separator, for example "Save/" + "a.png".
        if (!Directory.Exists(vPath)) {
            Directory.CreateDirectory(vPath);
        }
        if (File.Exists(vPath + vFileName)) {
            File.Delete(vPath + vFileName);
        }
        // XOR changes vData in place, so after a keyed Save the caller's array holds the encoded
        // bytes.
        if (vXor != 0) {
            vData = XOR(vData, vXor);
        }

        // FileMode.Create writes a fresh file; the seek to the start and the explicit Close inside
        // the using block add nothing further.
        using (FileStream vFile = new FileStream(vPath + vFileName, FileMode.Create, FileAccess.Write)) {
            try {
                vFile.Seek(0, SeekOrigin.Begin);
                vFile.Write(vData, 0, vData.Length);

            } finally {
                vFile.Close();
            }
        }
    }

    /// <summary>
    /// 讀檔
    /// </summary>
    public static byte[] Load(string vPath, string vFileName, int vXor = 0, bool vIsDel = false) {
        // Null is returned when either the directory or the file is missing, so callers must check
        // for null before using the data.
        if (!Directory.Exists(vPath)) {
            return null;
        }
        if (!File.Exists(vPath + vFileName)) {
            return null;
        }
        byte[] vData = null;
        using (FileStream vFile = new FileStream(vPath + vFileName, FileMode.Open, FileAccess.Read)) {
            try {
                vFile.Seek(0, SeekOrigin.Begin);
                vData = new byte[vFile.Length];
                int vInt32 = (int)vFile.Length;
                // The whole file is read with a single Read call sized from the stream length cast
                // to int.
                vFile.Read(vData, 0, vInt32);
                // The same key given to Save reverses its encoding, because applying XOR twice
                // with one key returns the original bytes.
                if (vXor != 0) {
                    vData = XOR(vData, vXor);
                }
            } finally {
                vFile.Close();
            }
        }
        // With vIsDel the file is deleted only after it has been read, so the data is still
        // returned.
        if (vIsDel) {
            File.Delete(vPath + vFileName);
        }
        return vData;
    }

    /// <summary>
    /// 網路Post
    /// </summary>
    public static IEnumerator Poster(string vUrl, TResObject vObject) {
        // The result is cleared first, so after an error IsErr is set and Text keeps its cleared
        // value.
        vObject.Clear();
        var vUri = new System.Uri(vUrl);
        // Without a form, WWW sends a GET request to the absolute form of the URL; new Uri throws
        // on a string it cannot parse.
        using (WWW vBundle = new WWW(vUri.AbsoluteUri)) {
            // An error is checked on each pass, and the coroutine stops as soon as one is
            // reported.
            while (!vBundle.isDone) {
                if (vBundle.error != null) {
                    vObject.IsErr = true;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                // Yielding the WWW object makes Unity resume the coroutine once the download is
                // done, so the loop normally passes once.
                yield return vBundle;
            }
            if (vBundle.error != null) {
                vObject.IsErr = true;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            // Text is set only on success, after the final error check.
            vObject.Text = vBundle.text;
        }
    }

    /// <summary>
    /// 網路Post
    /// </summary>
    public static IEnumerator Poster(string vUrl, WWWForm vForm, TResObject vObject) {
        vObject.Clear();
        var vUri = new System.Uri(vUrl);
        // Passing a WWWForm makes WWW send a POST with the form fields; the rest of the flow
        // matches the overload above.
        using (WWW vBundle = new WWW(vUri.AbsoluteUri, vForm)) {
            while (!vBundle.isDone) {
                if (vBundle.error != null) {
                    vObject.IsErr = true;
                    GameInfo.DebugMsg(vBundle.error);
                    yield break;
                }
                yield return vBundle;
            }
            if (vBundle.error != null) {
                vObject.IsErr = true;
                GameInfo.DebugMsg(vBundle.error);
                yield break;
            }
            vObject.Text = vBundle.text;
        }
    }

    /// <summary>
    /// 設定二進位 true:1 false:0
    /// </summary>
    public static void Set_Mark(ref byte iByte, int iIndex, byte iSetValue) {
        if (iIndex > 8) {
            return;
        }
        // Indices 0 to 7 select bits 0 to 7 counting from the least significant bit.
        byte vCode = 0;
        // Zero clears the bit, and any other value sets it.
        if (iSetValue == 0) {
            switch (iIndex) {
                case 0:
                    // 1111 1110
                    vCode = 254;
                    break;
                case 1:
                    // 1111 1101
                    vCode = 253;
                    break;
                case 2:
                    // 1111 1011
                    vCode = 251;
                    break;
                case 3:
                    // 1111 0111
                    vCode = 247;
                    break;
                case 4:
                    // 1110 1111
                    vCode = 239;
                    break;
                case 5:
                    // 1101 1111
                    vCode = 223;
                    break;
                case 6:
                    // 1011 1111
                    vCode = 191;
                    break;
                case 7:
                    // 0111 1111
                    vCode = 127;
                    break;
                default:
                    // 0111 1111
                    vCode = 127;
                    break;
            }
            // The AND mask keeps every bit except the chosen one; for example, 0000 0101 with
            // index 0 becomes 0000 0100.
            iByte = (byte)(iByte & vCode);
            return;
        }
        switch (iIndex) {
            case 0:
                // 0000 0001
                vCode = 1;
                break;
            case 1:
                // 0000 0010
                vCode = 2;
                break;
            case 2:
                // 0000 0100
                vCode = 4;
                break;
            case 3:
                // 0000 1000
                vCode = 8;
                break;
            case 4:
                // 0001 0000
                vCode = 16;
                break;
            case 5:
                // 0010 0000
                vCode = 32;
                break;
            case 6:
                // 0100 0000
                vCode = 64;
                break;
            case 7:
                // 1000 0000
                vCode = 128;
                break;
            default:
                // 1000 0000
                vCode = 128;
                break;
        }
        // The OR mask turns the chosen bit on; for example, 0000 0101 with index 1 becomes 0000
        // 0111, which is 7.
        iByte = (byte)(iByte | vCode);
    }

    /// <summary>
    /// 取得二進位
    /// </summary>
    public static byte Get_Mark(byte iByte, int iIndex) {
        if (iIndex > 8) {
            return 0;
        }
        byte vCode = 0;
        switch (iIndex) {
            case 0:
                // 0000 0001
                vCode = 1;
                break;
            case 1:
                // 0000 0010
                vCode = 2;
                break;
            case 2:
                // 0000 0100
                vCode = 4;
                break;
            case 3:
                // 0000 1000
                vCode = 8;
                break;
            case 4:
                // 0001 0000
                vCode = 16;
                break;
            case 5:
                // 0010 0000
                vCode = 32;
                break;
            case 6:
                // 0100 0000
                vCode = 64;
                break;
            case 7:
                // 1000 0000
                vCode = 128;
                break;
            default:
                // 1000 0000
                vCode = 128;
                break;
        }
        // The masked bit value is returned, not 0 or 1; for example, bit 3 set returns 8, so
        // callers should test for nonzero.
        return (byte)(iByte & vCode);
    }

    /// <summary>
    /// 設定 byte[] array 的 bit flag
    /// </summary>
    /// <param name="iBytes">被操作的 byte[] array</param>
    /// <param name="iIndex">索引</param>
    /// <param name="iSetValue">設定 true 或 false</param>
    public static void Set_ArrayMark(ref byte[] iBytes, int iIndex, byte iSetValue) {
        // The index is split into byte and bit position; for example, index 10 gives byte 1, bit
        // 2.
        int vRow = iIndex / 8;
        int vColumn = iIndex % 8;
        int vCode = 0;
        if (iSetValue == 0) {
            switch (vColumn) {
                case 0:
                    // 1111 1110
                    vCode = 254;
                    break;
                case 1:
                    // 1111 1101
                    vCode = 253;
                    break;
                case 2:
                    // 1111 1011
                    vCode = 251;
                    break;
                case 3:
                    // 1111 0111
                    vCode = 247;
                    break;
                case 4:
                    // 1110 1111
                    vCode = 239;
                    break;
                case 5:
                    // 1101 1111
                    vCode = 223;
                    break;
                case 6:
                    // 1011 1111
                    vCode = 191;
                    break;
                default:
                    // 0111 1111
                    vCode = 127;
                    break;
            }
            // A byte position past the end of the array throws IndexOutOfRangeException; the array
            // is never grown.
            iBytes[vRow] = (byte)(iBytes[vRow] & vCode);
            return;
        }
        switch (vColumn) {
            case 0:
                // 0000 0001
                vCode = 1;
                break;
            case 1:
                // 0000 0010
                vCode = 2;
                break;
            case 2:
                // 0000 0100
                vCode = 4;
                break;
            case 3:
                // 0000 1000
                vCode = 8;
                break;
            case 4:
                // 0001 0000
                vCode = 16;
                break;
            case 5:
                // 0010 0000
                vCode = 32;
                break;
            case 6:
                // 0100 0000
                vCode = 64;
                break;
            default:
                // 1000 0000
                vCode = 128;
                break;
        }
        iBytes[vRow] = (byte)(iBytes[vRow] | vCode);
    }

    /// <summary>
    /// 取得 byte[] array 的 bit flag
    /// </summary>
    public static byte Get_ArrayMark(byte[] iBytes, int iIndex) {
        // Uses the same byte and bit split as Set_ArrayMark; for example, index 15 reads byte 1,
        // bit 7.
        int vRow = iIndex / 8;
        int vColumn = iIndex % 8;
        int vCode = 0;
        switch (vColumn) {
            case 0:
                // 0000 0001
                vCode = 1;
                break;
            case 1:
                // 0000 0010
                vCode = 2;
                break;
            case 2:
                // 0000 0100
                vCode = 4;
                break;
            case 3:
                // 0000 1000
                vCode = 8;
                break;
            case 4:
                // 0001 0000
                vCode = 16;
                break;
            case 5:
                // 0010 0000
                vCode = 32;
                break;
            case 6:
                // 0100 0000
                vCode = 64;
                break;
            default:
                // 1000 0000
                vCode = 128;
                break;
        }
        // Like Get_Mark, this returns the masked value, so bit 5 set gives 32.
        return (byte)(iBytes[vRow] & vCode);
    }

    /// <summary>
    /// 取得字串長度
    /// </summary>
    public static int GetStringLength(string vStr) {
        if (vStr == null) {
            return 0;
        }
        int vLength = 0;
        char[] vChar = vStr.ToCharArray();
        for (int i = 0 ; i < vChar.Length ; i++) {
            //一個中文算兩個字元
            int vCount = System.Text.Encoding.Default.GetBytes(vChar[i].ToString()).Length;
            if (vCount > 2)
                vCount = 2;
            vLength += vCount;//取得子字串的字元長度
        }
        return vLength;
    }

    /// <summary>
    /// 將聊天表情換成文字
    /// </summary>
    public static string ChangeToWord(string vMsg) {
        if (vMsg == null) {
            return string.Empty;
        }
        for (int i = 0 ; i < Const_Common.SYMBOL.Length ; i++) {
            // Every symbol in Const_Common.SYMBOL is replaced by two spaces, one after another in
            // array order.
            vMsg = vMsg.Replace(Const_Common.SYMBOL[i].Symbol, "  ");
        }
        return vMsg;
    }

    /// <summary>
    /// 將對應文字換成表情
    /// </summary>
    public static string ChangeToSymbol(string vMsg) {
        if (vMsg == null) {
            return string.Empty;
        }
        int vSymbolCnt = 0;
        // The symbol count filled in by the overload is discarded here.
        string vStr = ChangeToSymbol(vMsg, ref vSymbolCnt);
        return vStr;
    }

    /// <summary>
    /// 將對應文字換成表情 vSymbolCnt表情符號數量
    /// </summary>
    public static string ChangeToSymbol(string vMsg, ref int vSymbolCnt) {
        if (vMsg == null) {
            return string.Empty;
        }
        string vStr = string.Empty;
        vSymbolCnt = 0;
        // Bracketed runs such as "[abc]" are removed before any symbol is searched for.
        vMsg = Regex.Replace(vMsg, @"\[[^]]+\]", string.Empty);
        while (true) {
            int vMinLen = -1;
            string vName = string.Empty;
            // Each pass finds the earliest match among all symbols; on a tie, the symbol that
            // comes first in the array wins, because only a strictly smaller index replaces the
            // choice.
            for (int i = 0 ; i < Const_Common.SYMBOL.Length ; i++) {
                int vLen = vMsg.IndexOf(Const_Common.SYMBOL[i].Symbol);
                if (vLen != -1) {
                    if (vMinLen == -1) { //初始化
                        vMinLen = vLen;
                        vName = Const_Common.SYMBOL[i].Symbol;
                    }
                    else if (vLen < vMinLen) {
                        vMinLen = vLen;
                        vName = Const_Common.SYMBOL[i].Symbol;
                    }
                }
            }
            if (!string.IsNullOrEmpty(vName)) {
                vSymbolCnt++;
            }
            if (vMinLen == -1) {
                break;
            }
            // The text before the symbol becomes two spaces per counted unit; for example, "ab:)"
            // with symbol ":)" gives 4 spaces followed by ":)".
            int vCount = GetStringLength(vMsg.Substring(0, vMinLen));
            for (int i = 0 ; i < vCount * 2; i++) {
                vStr += " ";
            }
            vStr += vName;
            // The consumed text and symbol are cut from the front, so the next pass searches only
            // the remainder.
            vMsg = vMsg.Remove(0, vMinLen + vName.Length);
        }
        // Text after the last symbol is dropped, and the result keeps only the padding and the
        // symbols.
        return vStr;
    }


    /// <summary>
    /// Json轉換
    /// </summary>
    public static T DeserializeObject<T>(string vJson) {
        // Conversion is handed straight to LitJson's JsonMapper; a malformed string makes it throw
        // rather than return a default.
        return JsonMapper.ToObject<T>(vJson);
    }

    /// <summary>
    /// Json轉換
    /// </summary>
    public static string SerializeObject(object obj) {
        return JsonMapper.ToJson(obj);
    }

    /// <summary>
    /// XOR bit byte[]: net_byte or local_byte
    /// </summary>
    /// <param name="vData">x5 = x4 xor x3 xor x2 xor x1</param>
    /// <returns>x5</returns>
    public static byte[] XOR(byte[] vData, int vKey) {
        if (vData == null) {
            return null;
        }
        if (vKey == 0) {
            return vData;
        }
        // The key's bytes come from BitConverter in the machine's byte order; because XOR is
        // order-free, the result is the same either way.
        byte[] vKeyData = BitConverter.GetBytes(vKey);
        for (int i = 0 ; i < vData.Length ; i++) {
            // XOR-ing each byte with all four key bytes equals XOR with their combined value; for
            // example, key 0x01020304 gives 04^03^02^01 = 0x04 applied to every byte, in place.
            for (int j = 0 ; j < vKeyData.Length ; j++) {
                vData[i] = Convert.ToByte(vData[i] ^ vKeyData[j]);
            }
        }
        return vData;
    }

    /// <summary>
    /// 時間差異
    /// </summary>
    public static TimeSpan Time_Disparity(DateTime vTime1, DateTime vTime2) {
        return vTime1.Subtract(vTime2);
    }

    /// <summary>
    /// 時間差異
    /// </summary>
    public static string Time_String(DateTime vTime1, DateTime vTime2) {
        // The largest positive unit chooses the format string, which is fetched by id; for
        // example, 1 day 3 h 20 min passes (1, 3, 20), and less than a minute or a negative span
        // returns empty.
        TimeSpan vTwsT = Time_Disparity(vTime1, vTime2);

        if (vTwsT.Days > 0) {
            return string.Format(Const_Common.GetDataString(45830), vTwsT.Days, vTwsT.Hours, vTwsT.Minutes);
        }
        if (vTwsT.Hours > 0) {
            return string.Format(Const_Common.GetDataString(45831), vTwsT.Hours, vTwsT.Minutes);
        }
        if (vTwsT.Minutes > 0) {
            return string.Format(Const_Common.GetDataString(45832), vTwsT.Minutes);
        }
        return string.Empty;
    }

    /// <summary>
    /// 時間差異
    /// </summary>
    public static string Time_StringDay(DateTime vTime1, DateTime vTime2) {
        TimeSpan vTwsT = Time_Disparity(vTime1, vTime2);

        // Any positive span shows Days + 1; for example, 0.5 days shows 1 and 1.2 days shows 2.
        if (vTwsT.TotalDays > 0) {
            return string.Format(Const_Common.GetDataString(45833), vTwsT.Days + 1);
        }
        return string.Empty;
    }

    /// <summary>
    /// 時間差異
    /// </summary>
    public static string Time_StringRule(DateTime vTime) {
        string vStrTime = string.Empty;
        // The remaining time is measured against the game manager's server time, not the local
        // clock.
        TimeSpan vTwsT = Time_Disparity(vTime, GameInfo.GameMgr.ServerTime);

        // The largest positive unit is shown plus one; for example, 2 days 5 h shows "剩餘3天", and 0
        // days 4 h shows "剩餘5時".
        if (vTwsT.Days > 0) {
            vStrTime = string.Format("剩餘{0}天", vTwsT.Days + 1);
        } else if (vTwsT.Hours > 0) {
            vStrTime = string.Format("剩餘{0}時", vTwsT.Hours + 1);
        } else if (vTwsT.Minutes > 0) {
            vStrTime = string.Format("剩餘{0}分", vTwsT.Minutes + 1);
        } else if (vTwsT.Seconds > 0) {
            vStrTime = string.Format("剩餘{0}秒", vTwsT.Seconds + 1);
        } else {
            // A span with no positive days, hours, minutes or seconds, including a zero or
            // negative span, is reported as expired.
            vStrTime = "已過期";
        }
        return vStrTime;
    }
}
