/*
 * Builds the Bingo game screen as a coroutine. It loads a panel bundle and an item bundle from the
 * language-specific game folder, attaches both, and wraps the number display nodes in OUINum2
 * components that other code reaches through the read-only properties. The OBingo component added
 * to the item model drives play. BuildUI waits for OBingo's IsInitFinish flag before it hides the
 * loading view, opens the welcome message and calls DoInTo. The button handlers forward to OBingo
 * only when it exists, and CloseUI clears the cached references before the base close.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class TUI_Bingo : TUI_Base
{
  GameObject mModel_Bingo;
  GameObject mPanel_Bingo;
  GameObject mInfoContainer;
  GameObject mBingoContainer;
  OBingo     mBingo;

  OUINum        mRegID;
  OUINum2       mTableID;
  OUINum2       mPeople;
  OUINum2       mBall;
  OUINum2       mPrize;
  OUINum2       mBonus;

  /// <summary>
  /// String table id for the welcome message body; the title always comes from id 40010.
  /// </summary>
  public          int     String_Num = 50901;

  public TUI_Bingo( TUIMgr vUIMgr , eUI vUI , string vUIName , eCamera vCameraKind , int vDepth , int vRank ) : base( vUIMgr , vUI , vUIName , vCameraKind , vDepth , vRank )
  {
    mModel_Bingo   = null;
    mPanel_Bingo   = null;
    mInfoContainer = null;
    mBingoContainer= null;
    mBingo         = null;

    mRegID         = null;
    mTableID       = null;
    mPeople        = null;
    mBall          = null;
    mPrize         = null;
    mBonus         = null;
  }

  public OBingo Bingo
  {
    get{return mBingo;}
  }

  public OUINum RegID
  {
    get{return mRegID;}
  }

  public OUINum2 TableID
  {
    get{return mTableID;}
  }

  public OUINum2 People
  {
    get{return mPeople;}
  }

  public OUINum2 Ball
  {
    get{return mBall;}
  }

  public OUINum2 Prize
  {
    get{return mPrize;}
  }

  public OUINum2 Bonus
  {
    get{return mBonus;}
  }

  public override void CloseUI()
  {
    mRegID       = null;
    mTableID     = null;
    mBall        = null;
    mPrize       = null;

    mModel_Bingo = null;
    mPanel_Bingo = null;
    mInfoContainer = null;
    mBingoContainer= null;
    mBingo       = null;
    mBonus       = null;

    base.CloseUI();
  }

  /// <summary>
  /// The caller's value is treated as an rUI_Bingo: its TableID seeds the table number display, and
  /// the whole value is handed to OBingo.DoInTo at the end.
  /// </summary>
  public override IEnumerator BuildUI<T>( TShell vShell , T vValue )
  {
    mShell      = vShell;
    object zValue= vValue;

    // One TResObject is reused for both bundle loads, so each result is read from Obj right after
    // its load, before the next load overwrites it.
    TResObject zObject      = new TResObject();
    string    zPath         = string.Empty;

    mUIMgr.ShowLoading( mShell , true );

    zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Panels/";
    yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( zPath , "Panel_Bingo" , zObject , true ) );
    // GameKind is set to 16 right after the panel load, whether or not the panel object was found.
    GameInfo.RoleMgr.GameKind = 16;

    mPanel_Bingo = zObject.Obj as GameObject;
    if( mPanel_Bingo != null )
    {
      AddToBone( mPanel_Bingo , string.Empty , eBone.Orginal );

      mInfoContainer = FindChild( "Panel_Bingo/InfoContainer" );
      mBingoContainer= FindChild( "Panel_Bingo/BingoContainer" );

      OnUIClick( "Panel_Bingo/InfoContainer/Button_Quit" , new OnUIClickEvent( Button_Quit ) , null );

      // Each numeric readout gets its own OUINum2 added at runtime and then configured by Init
      // with the shared sprite prefix, so the Init calls must come after these AddComponent calls.
      mTableID = FindChild( "Panel_Bingo/InfoContainer/UI_N/N_02/01/TableID" ).AddComponent<OUINum2>();
      mPeople  = FindChild( "Panel_Bingo/InfoContainer/UI_N/N_02/02" ).AddComponent<OUINum2>();
      mBall    = FindChild( "Panel_Bingo/InfoContainer/UI_N/N_02/03" ).AddComponent<OUINum2>();
      mPrize   = FindChild( "Panel_Bingo/InfoContainer/UI_N/N_02/04" ).AddComponent<OUINum2>();
      mBonus   = FindChild( "Panel_Bingo/InfoContainer/UI_N/N_02/05" ).AddComponent<OUINum2>();

      mTableID.Init( "UI_B_O_N_" , eNumKind.ALL  , 2 , 0 , eNumAligh.Center );
      mPeople .Init( "UI_B_O_N_" , eNumKind.HIDE , 2 , 0 , eNumAligh.Center );
      mBall   .Init( "UI_B_O_N_" , eNumKind.HIDE , 2 , 0 , eNumAligh.Center );
      mPrize  .Init( "UI_B_O_N_" , eNumKind.HIDE , -1, 0 , eNumAligh.Center );
      mBonus  .Init( "UI_B_O_N_" , eNumKind.HIDE , -1, 0 , eNumAligh.Center );
    }

    zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Bingo/UIs/Items/";
    yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( zPath , "Item_Bingo" , zObject , true ) );
    mModel_Bingo = zObject.Obj as GameObject;
    if( mModel_Bingo != null )
    {
      AddToBone( mModel_Bingo , string.Empty , eBone.Common );

      mBingo           = mModel_Bingo.AddComponent<OBingo>();

      mModel_Bingo.transform.localPosition = Vector3.zero;
    }

    TableID.Value = ((rUI_Bingo)zValue).TableID;

    SetDepth( mShell );

    UIPanel zPanel = mPanel_Bingo.GetComponent<UIPanel>();
    // The panel depth is set after SetDepth, so the panel keeps this fixed value of 2.
    zPanel.depth = 2;

    // Polls once per frame until OBingo reports that its setup is done; the loading view stays up
    // and the welcome message is not opened until then.
    while( !mBingo.IsInitFinish )
      yield return new WaitForEndOfFrame();

    mUIMgr.HideLoading( mShell );

    string zStr = Const_Common.GetDataString( String_Num );

    GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>( eUI.WelcomeMsg
                                         , new rUI_WelcomeMsg( Const_Common.GetDataString( 40010 )
                                                             , zStr
                                                             , Button_WelcomeMsg
                                                             )
                                         );
    // DoInTo runs right after the welcome message is opened, without waiting for it to be
    // dismissed.
    mBingo.DoInTo( ((rUI_Bingo)zValue) );

    zObject.Dispose();
    zObject = null;
  }

  /// <summary>
  /// Callback of the welcome message: it asks OBingo to change coin, then closes the message.
  /// </summary>
  void Button_WelcomeMsg( object vObject )
  {
    if( mBingo != null )
      mBingo.DoChangeCoin(null);
    
    GameInfo.UIMgr.CloseUI( eUI.WelcomeMsg );
  }

  void Button_Quit( object vObject )
  {
    if( mBingo != null )
      mBingo.DoQuit();
  }

  public void Button_Setting( object vObject )
  {
    if( mBingo != null )
      mBingo.DoOpenUI_Setting();
  }
}
