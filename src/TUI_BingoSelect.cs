/*
 * Shows a six-slot table picker for Bingo. BuildUI loads the selection panel from the lobby
 * bundle, adds a TUI_BingoInfo to each slot and hides every slot until Rcv_TableInfo fills them
 * from a server message. Clicking a slot opens a confirm dialog that names its table, and
 * confirming sends the 1-based slot number to the server. InitFinish turns true only at the end of
 * BuildUI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LanmeLor.Memory;

public class TUI_BingoSelect : TUI_Base
{
  int mGameType;
  bool mInitFinish = false;
  /// <summary>
  /// 1-based slot number of the last clicked slot, as passed by the click handler.
  /// </summary>
  int mSelectIdx = 0;
  GameObject mPanel_BingoSelect = null;
  TUI_BingoInfo[] mPanel_Info;
  UILabel mTitleName;

  public TUI_BingoSelect( TUIMgr vUIMgr , eUI vUI , string vUIName , eCamera vCameraKind , int vDepth , int vRank ) : base( vUIMgr , vUI , vUIName , vCameraKind , vDepth , vRank )
  {
    mTitleName = null;
    mPanel_BingoSelect = null;
    mGameType = 0;
  }

  public GameObject Panel_BingoSelect { get { return mPanel_BingoSelect; } }
  public int GameType { get { return mGameType; } set { mGameType = value; } }
  public bool InitFinish { get { return mInitFinish; } }

  public override void CloseUI()
  {
    mTitleName         = null;

    for(int i=0 ; i<mPanel_Info.Length ; ++i)
      mPanel_Info[i] = null;

    mPanel_BingoSelect = null;
    mGameType          = 0;

    base.CloseUI();
  }

  public override IEnumerator BuildUI<T>( TShell vShell , T vValue )
  {
    mInitFinish = false;
    mShell      = vShell;
    object zValue= vValue;

    mUIMgr.ShowLoading( mShell , true );

    TResObject zObject= new TResObject();
    yield return GameInfo.CoroutineMgr.StartCoroutine( CreateMask() );

    string zPath = Const_Common.GetLobbyBundle( eBundleKind.None );
    yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( zPath , "Panel_BingoSelect" , zObject , true ) );
    mPanel_BingoSelect = zObject.Obj as GameObject;

    if( mPanel_BingoSelect != null )
    {
      AddToBone( mPanel_BingoSelect , string.Empty , eBone.Orginal );

      mPanel_Info = new TUI_BingoInfo[6];

      mTitleName = FindChild( "Panel_BingoSelect/Panel_Main/Title/Value" ).GetComponent<UILabel>();

      mTitleName.text = "Bingo" + Const_Common.GetDataString( 45701 );
      mTitleName.MakePixelPerfect();

      for (int i = 0; i < mPanel_Info.Length; ++i)
      {
        // Slot paths are numbered from 01 with two digits: i = 0 gives Slot01 and i = 5 gives
        // Slot06. The click argument is the same 1-based number.
        string zStr = "Panel_BingoSelect/Panel_Main/Panel_List/Item/Slot" + (i + 1).ToString("D2");
        mPanel_Info[i] = FindChild( zStr ).AddComponent<TUI_BingoInfo>();
        OnUIClick( zStr, new OnUIClickEvent( DoShowConfirm ) , i + 1 );
        mPanel_Info[i].Visible = false;
      }

      GameType = ((rUI_TableSelect)zValue).GameType;

      OnUIClick( "Panel_BingoSelect/Panel_Main/Button_Back" , new OnUIClickEvent( Button_Back ) , null );
    }

    SetEventMask( mPanel_BingoSelect );
    SetDepth( mShell );
    
    mUIMgr.HideLoading( mShell );
    zObject.Dispose();
    zObject = null;
    mInitFinish = true;
  }

  void Button_Back( object vObject )
  {
    mUIMgr.CloseUI( mUI );
  }

  public void DoShowConfirm(object vObject)
  {
    mSelectIdx = (int)vObject;
    // The slot number is 1-based, so 1 maps to mPanel_Info[0]; the table id comes from the info
    // last stored by Rcv_TableInfo.
    int zTable = mPanel_Info[mSelectIdx - 1].Info.TableID;
    string zTitle = Const_Common.GetDataString(50909);
    string zContext1 = Const_Common.GetDataString(50910);
    // The table id is padded to three digits, so table 7 shows as 007.
    zContext1 += string.Format(Const_Common.GetDataString(50911), zTable.ToString("000"));

    GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>( eUI.HaveBtnMsg
                                         , new rUI_HaveBtnMsg( zTitle
                                                             , zContext1
                                                             , mSelectIdx
                                                             , Button_Confirm
                                                             , Button_Cancel
                                                             )
                                         );
  }

  /// <summary>
  /// Receives the slot number that was passed to the dialog, writes it as a short and sends it with
  /// message codes 30 and 1; nothing is sent when the role is not logged in.
  /// </summary>
  void Button_Confirm( object vObject )
  {
    int zIdx = (int)vObject;

    if( !GameInfo.RoleMgr.IsLogin ) return;

    ByteArrayBuffer zWriter = new ByteArrayBuffer();
    zWriter.WriteShort( (short)zIdx );

    GameInfo.NetMgr.SendMessage( (byte)30 , (byte)1 , zWriter );
  }

  void Button_Cancel( object vObject )
  {
    GameInfo.UIMgr.CloseUI( eUI.HaveBtnMsg );
  }

  /// <summary>
  /// Message layout: one count byte, then for each table four bytes (table id, status, people, card
  /// count) followed by an int for the single-card value.
  /// </summary>
  public void Rcv_TableInfo( ByteArrayBuffer vMsg , int vGameType )
  {
    int zSize = vMsg.ReadByte();

    // Slots at or beyond the count are hidden first. With a count of 4, indexes 4 and 5 (Slot05
    // and Slot06) are hidden, and indexes 0 to 3 are filled below.
    for (int i = 0; i < mPanel_Info.Length; ++i)
    {
      if( zSize <= i ) mPanel_Info[i].Visible = false;
    }

    for (int i = 0 ; i<zSize ; ++i)
    {
      rBingoGameInfo zInfo = new rBingoGameInfo();
      zInfo.TableID    = vMsg.ReadByte();
      zInfo.Status     = vMsg.ReadByte();
      zInfo.PeopleNum  = vMsg.ReadByte();
      zInfo.CardCount  = vMsg.ReadByte();
      zInfo.SingleCard = vMsg.ReadInt();

      mPanel_Info[i].Info    = zInfo;
      mPanel_Info[i].Visible = true;
    }
  }
}
