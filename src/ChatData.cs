
//聊天訊息
public struct rChatItem
{
  public bool IsSystem;  //是否為系統訊息 (系統訊息為紅色)
  public int PlayerID1;
  public int PlayerID2;
  public string Name1;
  public string Name2;
  public string Text;  //內容
  public int ShowKind; //顯示種類
  public byte ChannelID;  //頻道ID
  public ushort VIPLevel;

  /// <summary>
  /// VIPLevel is the only optional argument, so callers that leave it out get 0; every other field
  /// is copied straight from its argument.
  /// </summary>
  public rChatItem(bool vIsSystem, int vPlayerID1, int vPlayerID2, string vName1, string vName2, string vText, int vShowKind, byte vChannelID, ushort vVIPLevel = 0)
  {
    IsSystem = vIsSystem;
    PlayerID1 = vPlayerID1;
    PlayerID2 = vPlayerID2;
    Name1 = vName1;
    Name2 = vName2;
    Text = vText;
    ShowKind = vShowKind;
    ChannelID = vChannelID;
    VIPLevel = vVIPLevel;
  }
}

//聊天UI訊息
public struct rUIChatItem
{
  public byte Kind;
  public int PlayerID;
  public string Name;
  public string Text;

  /// <summary>
  /// Copies the four arguments into the fields without any checks, so a null name or text is stored
  /// as given.
  /// </summary>
  public rUIChatItem(byte vKind, int vPlayerID, string vName, string vText)
  {
    Kind = vKind;
    PlayerID = vPlayerID;
    Name = vName;
    Text = vText;
  }
}

//跑馬燈訊息
public struct rMarqueeItem
{
  public string Text;

  public rMarqueeItem(string vText)
  {
    Text = vText;
  }
}

//聊天玩家
public struct rChatPlayerItem
{
  public bool IsSelect;
  public int PlayerID;
  public ushort HeadID;
  public string Name;
  public bool IsReddog;

  public rChatPlayerItem(bool vIsSelect, int vPlayerID, ushort vHeadID, string vName, bool vIsReddog)
  {
    IsSelect = vIsSelect;
    PlayerID = vPlayerID;
    HeadID = vHeadID;
    Name = vName;
    IsReddog = vIsReddog;
  }
}

//檢查更新
public struct rCheckBundle
{
  public byte CheckStage;  //檢查階段

  public rCheckBundle(byte vCheckStage)
  {
    CheckStage = vCheckStage;
  }
}

//轉換大廳
public struct rChangeHallData
{
  public int GameKind;
  public OnUIClickEvent ChangeHallEvent;
  public string ToServerIP;

  /// <summary>
  /// Keeps the click callback together with the target game kind and server address; none of these
  /// values is checked here.
  /// </summary>
  public rChangeHallData(int vGameKind, OnUIClickEvent vChangeHallEvent, string vToServerIP)
  {
    GameKind = vGameKind;
    ChangeHallEvent = vChangeHallEvent;
    ToServerIP = vToServerIP;
  }
}

public struct rLanguageData
{
  public byte LangKind;
  public rLanguageData(byte vLangKind)
  {
    LangKind = vLangKind;
  }
}

//交易記錄
public struct rTransRecord
{
  public string PlayerName;

  public rTransRecord(string vPlayerName)
  {
    PlayerName = vPlayerName;
  }
}

//公告資訊
public class rCommonInfo
{
  /// <summary>
  /// Button labels; the array's length is the upper bound that the constructor uses for SwitchPage.
  /// </summary>
  public string[] ButtonName;
  public int InfoDataNum;
  public int SwitchPage;
  /// <summary>
  /// vSwitchPage is 0 when the caller leaves it out.
  /// </summary>
  public rCommonInfo(string[] vButtonName, int vInfoDataNum, int vSwitchPage = 0)
  {
    ButtonName = vButtonName;
    InfoDataNum = vInfoDataNum;
    // A page is reset to 0 only when it is above the label count. With 3 labels, page 5 becomes 0,
    // but page 3 and any negative page are kept. A null vButtonName throws here, because Length is
    // read.
    if (vSwitchPage > ButtonName.Length) { vSwitchPage = 0; }
    SwitchPage = vSwitchPage;
  }
}
