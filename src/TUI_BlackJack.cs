/*
 * Builds the BlackJack screen as a coroutine from three bundles, in order: the game panel, the
 * shared lobby bet panel, and the game item model that carries OBlackJack. Seat, table and board
 * data from the caller's rUI_BoardGameData are copied into OBlackJack before SetBetInfo runs. Once
 * OBlackJack reports that its setup is done, the loading view is hidden, the join message is sent
 * and the welcome message is opened. The bet components and containers are exposed through
 * read-only properties, and CloseUI clears them before the base close.
 */
using UnityEngine;
using System.Collections;
using LanmeLor.Memory;

public class TUI_BlackJack : TUI_Base
{
  GameObject mModel_BJ;
  GameObject mPanel_BJ;
  GameObject mPanel_PokerBet;
  GameObject mCommandContainer;
  GameObject mBetContainer;
  OBlackJack mBJ;
  OUIPokerBet mOUIPokerBet;
  OUIBetChipList mBetList;

  /// <summary>
  /// String table id for the welcome body; players with VIP level 0 also get string 40013 appended
  /// to it.
  /// </summary>
  public          int     String_Num = 50801;

  public TUI_BlackJack( TUIMgr vUIMgr , eUI vUI , string vUIName , eCamera vCameraKind , int vDepth , int vRank ) : base( vUIMgr , vUI , vUIName , vCameraKind , vDepth , vRank )
  {
    mModel_BJ      = null;
    mBJ            = null;
    mPanel_BJ      = null;
    mPanel_PokerBet= null;
    mCommandContainer = null;
    mBetContainer = null;
    mOUIPokerBet   = null;
    mBetList = null;
  }

  public OBlackJack BJ
  {
    get{return mBJ;}
  }

  public OUIBetChipList BetList
  {
    get { return mBetList; }
  }

  public OUIPokerBet OUIPokerBet
  {
    get { return mOUIPokerBet; }
  }

  public GameObject PokerBet
  {
    get { return mPanel_PokerBet; }
  }

  public GameObject CommandContainer
  {
    get { return mCommandContainer; }
  }

  public GameObject BetContainer
  {
    get { return mBetContainer; }
  }

  public override void CloseUI()
  {
    mModel_BJ       = null;
    mBJ             = null;
    mPanel_BJ       = null;
    mPanel_PokerBet = null;
    mCommandContainer = null;
    mBetContainer = null;
    mOUIPokerBet    = null;
    mBetList = null;

    base.CloseUI();
  }

  public override IEnumerator BuildUI<T>( TShell vShell , T vValue )
  {
    mShell      = vShell;
    object zValue= vValue;

    TResObject zObject      = new TResObject();
    string    zPath         = string.Empty;

    mUIMgr.ShowLoading( mShell , true );

    zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/UIs/Panels/";
    yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( zPath , "Panel_BlackJack" , zObject , true ) );
    GameInfo.RoleMgr.GameKind = 10;

    mPanel_BJ = zObject.Obj as GameObject;
    if( mPanel_BJ != null )
    {
      AddToBone( mPanel_BJ , string.Empty , eBone.Orginal );

      // The container name gets the role's language suffix appended, so each language picks its
      // own command and bet layout; both containers are placed at the same local position.
      mCommandContainer = FindChild( "Panel_BlackJack/BJContainer/CommandContainer" + GameInfo.RoleMgr.LanguageString );
      mCommandContainer.transform.localPosition = new Vector3( 700.0f , 10.0f );

      mBetContainer = FindChild( "Panel_BlackJack/BJContainer/BetContainer" + GameInfo.RoleMgr.LanguageString );
      mBetContainer.transform.localPosition = new Vector3( 700.0f , 10.0f );

      // Quit is routed through Const_Common.SetGameExit rather than through a button path on this
      // panel.
      Const_Common.SetGameExit( new OnUIClickEvent( Button_Quit ) );
    }

    zPath = Const_Common.GetLobbyBundle( eBundleKind.None );
    yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( zPath , "Panel_PokerBet" , zObject , true ) );

    mPanel_PokerBet = zObject.Obj as GameObject;
    if( mPanel_PokerBet != null )
    {
      AddToBone( mPanel_PokerBet , string.Empty , eBone.Orginal );
      mPanel_PokerBet.transform.localPosition = new Vector3( 30.0f , 5.0f , 0.0f );

      // The chip list gets a back reference to this UI, the Item node, and the same game kind 10
      // that is set on RoleMgr and OBlackJack.
      mBetList = mPanel_PokerBet.transform.FindChild( "Container_ChipButton/ButtonContent" ).gameObject.AddComponent<OUIBetChipList>();
      mBetList.UI       = this;
      mBetList.Item     = mPanel_PokerBet.transform.FindChild( "Item" ).gameObject;
      mBetList.GameKind = 10;

      mOUIPokerBet      = mPanel_PokerBet.AddComponent<OUIPokerBet>();
      mOUIPokerBet.UI   = this;
    }

    zPath = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/BlackJack/UIs/Items/";
    yield return GameInfo.CoroutineMgr.StartCoroutine( GameInfo.DataMgr.LoadBundle( zPath , "Item_BlackJack" , zObject , true ) );
    mModel_BJ = zObject.Obj as GameObject;
    if( mModel_BJ != null )
    {
      AddToBone( mModel_BJ , string.Empty , eBone.Common );

      mBJ = mModel_BJ.AddComponent<OBlackJack>();
      // Seat, table and board data must be set before SetBetInfo runs, and before Send_IntoScene
      // reads MineSeatIdx and TableID.
      mBJ.MineSeatIdx        = ((rUI_BoardGameData)zValue).SeatIdx;
      mBJ.TableID            = ((rUI_BoardGameData)zValue).TableID;
      mBJ.GameKind           = 10;
      mBJ.BoardGameInfo      = ((rUI_BoardGameData)zValue);
      mBJ.SetBetInfo();

      // A table id of 0 hides the table label; any other id is written as plain decimal text.
      if(mBJ.TableID == 0)
      {
        FindChild("Panel_BlackJack/InfoContainer/Table/TableID").SetActive(false);
      }
      else
      {
        UILabel zLabel = FindChild("Panel_BlackJack/InfoContainer/Table/TableID").GetComponent<UILabel>();
        if(zLabel != null) zLabel.text = mBJ.TableID.ToString();
      }
    }

    SetDepth( mShell );

    // The null check lets the screen finish when the item model failed to load, instead of waiting
    // forever; otherwise this polls once per frame.
    while( mBJ != null && !mBJ.IsInitFinish )
      yield return new WaitForEndOfFrame();

    mUIMgr.HideLoading( mShell );
    // The join message is sent only after OBlackJack has finished init and the loading view is
    // hidden.
    if( mBJ != null )
      Send_IntoScene();

    zObject.Dispose();
    zObject = null;

    string zStr = Const_Common.GetDataString( String_Num );

    if (GameInfo.RoleMgr.VIPLevel == 0)
    {
      zStr += Const_Common.GetDataString(40013);
    }

    GameInfo.UIMgr.OpenUI<rUI_WelcomeMsg>( eUI.WelcomeMsg
                                         , new rUI_WelcomeMsg( Const_Common.GetDataString( 40010 )
                                                             , zStr
                                                             , Button_WelcomeMsg
                                                             )
                                         );
  }

  public void Send_IntoScene() 
  {
    // Writes the seat index and then the table id, one byte each, and sends them with message
    // codes 18 and 10; nothing is sent when the role is not logged in.
    if( !GameInfo.RoleMgr.IsLogin ) return;

    ByteArrayBuffer zWriter = new ByteArrayBuffer();
    zWriter.WriteByte(BJ.MineSeatIdx);
    zWriter.WriteByte(BJ.TableID); 

    GameInfo.NetMgr.SendMessage( (byte)18 , (byte)10 , zWriter );
  }

  void Button_WelcomeMsg( object vObject )
  {
    if( mBJ != null )
      mBJ.DoChangeCoin(null);
    
    GameInfo.UIMgr.CloseUI( eUI.WelcomeMsg );
  }

  void Button_Quit( object vObject )
  {
    if( mBJ != null )
      mBJ.DoQuit();
  }
}
