/*
 * Bundles a chat window with its kind, speaker ID and name, plus an open flag that the constructor
 * sets to false unless vOpen is passed.
 */
using UnityEngine;

public struct rChat                                 // 記錄聊天共用窗格相關參數
{                             
    public OUIChat Chat;                            // 窗體物件
    /// <summary>
    /// Only 0, 1 and 2 are described; the constructor stores any int without checking it.
    /// </summary>
    public int Kind;                                // 聊天方式0 -> 自言自語、1 ->大廳廣播、2 ->遊戲內廣播
    public int PlayerID;                            // 對話者
    public string Name;                             // 對話者
    public bool Open;                               // true:預設開啟這個物件

    public rChat(OUIChat vChat, int vKind, int vPlayerID, string vName, bool vOpen = false)
    {
        Chat = vChat;
        Kind = vKind;
        PlayerID = vPlayerID;
        Name = vName;
        Open = vOpen;
    }
}
