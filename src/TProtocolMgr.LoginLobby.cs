/*
 * Handles the client's side of the server protocol for login, session, chat, lottery, gift box,
 * shop and table messages. Each Rcv_ method is handed a ByteArrayBuffer and reads its fields
 * strictly in sequence, so the order and width of every Read call must match the server's layout.
 * It then updates shared GameInfo state or opens, updates or closes UI through GameInfo.UIMgr.
 * Chat and system notices converge on SetShowKind, which reads bit flags to route text to the chat
 * list, the marquee, or both. The mMono field only lends a MonoBehaviour so a delayed relogin
 * coroutine can be started.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LanmeLor;
using LanmeLor.Memory;
using UnityEngine;

/* 通訊協定管理 */
public partial class TProtocolMgr
{
    /// <summary>
    /// Used only by Rcv_001_000 to start the WaitAndReLogin coroutine; it must be assigned before a
    /// verification result with code 11 arrives, or StartCoroutine is called on null.
    /// </summary>
    private MonoBehaviour mMono;//指向TMainFlow，用來做延遲


#region 廣播服
    //請求場上大獎資訊
    public void Send_Get_OD_Data( int iKind )
    {
        // The request body is just the kind integer in a fresh buffer, sent under the identifier
        // pair 254 and 1.
        ByteArrayBuffer _MsgData = new ByteArrayBuffer();
        _MsgData.WriteInt(iKind);
        GameInfo.NetMgr.SendMessage( 254, 1, _MsgData );
    }
#endregion


    /// <summary>
    /// Waits iTime seconds via WaitForSeconds, which follows Unity's scaled time, then calls
    /// ReLogin with null; because it runs on mMono, disabling or destroying that MonoBehaviour
    /// cancels the pending relogin.
    /// </summary>
    private IEnumerator WaitAndReLogin( float iTime )
    {
        yield return new WaitForSeconds( iTime );
        GameInfo.GameMgr.ReLogin( null );
    }

    /* [Common] */

    //[Main]驗證Client是否合法
    public void Rcv_001_000( ByteArrayBuffer vMsg )
    {
        // The first byte picks the outcome: 0 is a rejection followed by one code byte, 1 is
        // acceptance followed by two id bytes, and any other value is a generic failure with
        // nothing more read.
        byte vResult = vMsg.ReadByte();
        switch ( vResult )
        {
            case 0: //驗證結果
                byte vCode = vMsg.ReadByte();
                // Every rejection is logged out with Logout2 before its code is inspected, so even
                // code 11, which schedules a relogin two seconds later through mMono, starts from
                // a logged-out state.
                GameInfo.GameMgr.Logout2( null );
                // Codes 3, 4, 5, 10 and 46 each show one fixed text in a plain message box with no
                // callback.
                if ( vCode == 3 )
                {
                    GameInfo.UIMgr.OpenUI<rUI_Msg>
                    (
                    eUI.Msg,
                        new rUI_Msg
                        (
                         string.Empty,
                         Const_Common.GetDataString( 60018 ),
                         null
                        )
                    );
                }
                else if ( vCode == 4 )
                {
                    GameInfo.UIMgr.OpenUI<rUI_Msg>
                     (
                     eUI.Msg,
                         new rUI_Msg
                         (
                          string.Empty,
                          Const_Common.GetDataString( 60019 ),
                          null
                         )
                     );
                }
                else if ( vCode == 5 )
                {
                    GameInfo.UIMgr.OpenUI<rUI_Msg>
                      (
                      eUI.Msg,
                          new rUI_Msg
                          (
                           string.Empty,
                           Const_Common.GetDataString( 60020 ),
                           null
                          )
                      );
                }
                else if ( vCode == 9 )
                {

                    // Code 9 offers the update button only when MarketUrl is non-empty; with an
                    // empty URL the same text is shown in a plain box with no action.
                    if ( GameInfo.MarketUrl.Length == 0 )
                    {
                        GameInfo.UIMgr.OpenUI<rUI_Msg>
                     (
                     eUI.Msg,
                         new rUI_Msg
                         (
                          string.Empty,
                          Const_Common.GetDataString( 60021 ),
                          null
                         )
                     );
                    }
                    else
                    {
                        // The button text and the UpdataNewVersion callback are passed together,
                        // so pressing the only button starts the update flow.
                        GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>
                      (
                      eUI.OneBtnMsg,
                          new rUI_OneBtnMsg
                          (
                           string.Empty,
                           Const_Common.GetDataString( 60021 ),
                           Const_Common.GetDataString( 60022 ),
                           GameInfo.GameMgr.UpdataNewVersion
                          )
                      );
                    }
                }
                else if ( vCode == 10 )
                {
                    GameInfo.UIMgr.OpenUI<rUI_Msg>
                    (
                    eUI.Msg,
                        new rUI_Msg
                        (
                         string.Empty,
                         Const_Common.GetDataString( 60009 ),
                         null
                        )
                    );
                }
                else if ( vCode == 11 )
                {
                    //後台帳號登入時與Server連線中斷，須再重登一遍
                    mMono.StartCoroutine( WaitAndReLogin( 2f ) );
                }
                else if ( vCode == 46 )
                {
                    //帳戶已被凍結並踢除
                    GameInfo.UIMgr.OpenUI<rUI_Msg>
                    (
                    eUI.Msg,
                        new rUI_Msg
                        (
                         string.Empty,
                         Const_Common.GetDataString( 60281 ),
                         null
                        )
                    );
                }
                else
                {
                    // Any unlisted code is passed as the format argument of text 60023, so for
                    // example code 7 shows that text with 7 filled in.
                    GameInfo.UIMgr.OpenUI<rUI_Msg>
                    (
                        eUI.Msg,
                        new rUI_Msg( string.Empty, string.Format( Const_Common.GetDataString( 60023 ), vCode ), null )
                    );
                }
                break;

            case 1: //通知登入
                // DBID and GSID are stored before Login() runs, so anything Login reads from them
                // already sees the new values; lobby and common UI open only after that.
                GameInfo.DBID               = vMsg.ReadByte();
                GameInfo.GSID               = vMsg.ReadByte();

                GameInfo.GameMgr.Login();
                GameInfo.UIMgr.OpenUI( eUI.Lobby );
                GameInfo.UIMgr.OpenUI( eUI.Common );
                break;

            default:
                // An unknown result byte uses Logout rather than the Logout2 used for rejections,
                // and the raw byte is formatted into text 60024.
                GameInfo.GameMgr.Logout();
                GameInfo.UIMgr.OpenUI<rUI_Msg>
                (
                eUI.Msg, 
                    new rUI_Msg
                    ( 
                        string.Empty, 
                        string.Format( Const_Common.GetDataString( 60024 ), vResult ), 
                        null 
                    ) 
                );

                break;
        }
    }

    //建立角色
    public void Rcv_001_005( ByteArrayBuffer vMsg )
    {
		// The result here is read as an unsigned short, unlike the single byte used by most other
		// handlers in this class.
		ushort vResult = vMsg.ReadUShort();
		switch ( vResult )
		{
			//建立帳號(使用這個帳號登入)
			case 0:
				// Success only logs a debug text and sets IsFirstLogin; no UI is opened or closed
				// here.
				GameInfo.DebugMsg( Const_Common.GetDataString( 60025 ) );
				GameInfo.RoleMgr.IsFirstLogin = true;
				break;

			case 1: //帳號不可使用
				GameInfo.UIMgr.OpenUI<rUI_Msg>
				(
				eUI.Msg,
					new rUI_Msg
					(
						string.Empty,
						Const_Common.GetDataString( 60026 ),
						null
					)
				);
				break;

			case 2://DB寫入錯誤
				GameInfo.UIMgr.OpenUI<rUI_Msg>
				(
				eUI.Msg,
					new rUI_Msg
					(
						string.Empty,
				   Const_Common.GetDataString( 60027 ),
				  null
					)
				);
				break;

			case 3://已有同名暱稱
				GameInfo.UIMgr.OpenUI<rUI_Msg>
				(
				eUI.Msg,
					new rUI_Msg
					(
						string.Empty,
					Const_Common.GetDataString( 60028 ),
					null
					)
				);
				break;

			case 4://與那限制重複
				GameInfo.UIMgr.OpenUI<rUI_Msg>
	   ( 
	   eUI.Msg,
		   new rUI_Msg
		   (
				string.Empty,
				Const_Common.GetDataString( 60029 ),
				null
		   )
	   );
				break;

			case 5://請待會在嘗試
				GameInfo.UIMgr.OpenUI<rUI_Msg>
	   (
	   eUI.Msg,
		   new rUI_Msg
		   (
				string.Empty,
				Const_Common.GetDataString( 60030 ),
                null
		   )
	   );
				break;

			default:
				GameInfo.UIMgr.OpenUI<rUI_Msg>
	   (
	   eUI.Msg,
		   new rUI_Msg
		   (
				string.Empty,
				string.Format( Const_Common.GetDataString( 60031 ), vResult ),
				null
		   )
	  );
				break;
		}

		// Every nonzero result, including the default case, resets the create form after its
		// message box opened; if the login UI is not open the method simply returns.
		if ( vResult != 0 )
		{
			TUI_Login _TUI_Login = ( TUI_Login )GameInfo.UIMgr.GetUI( eUI.Login );
			if ( _TUI_Login == null )
				return;

			_TUI_Login.ResetCreate();
		}
    }

    //FB驗證
	public void Rcv_001_007( ByteArrayBuffer vMsg )
    {
        // On 0 only a bubble is shown; on any other value the FB session is logged out first, then
        // a different bubble is shown.
        byte vResult = vMsg.ReadByte();

        if( vResult == 0 )
        {
            GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60032 ), "[FFFF00]", 1f );
        }
        else
        {
            GameInfo.FBMgr.Logout();
            GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60033 ), "[FFFF00]", 1f );
        }
    }

    //與資料伺服器連線狀態
	public void Rcv_001_008( ByteArrayBuffer vMsg )
    {
        // Status is set to 1 before the null checks, so it changes even when there is no role
        // manager or login UI to notify.
        GameInfo.NetMgr.Status = 1;

        if ( GameInfo.RoleMgr == null )
            return;

		TUI_Login _TUI_Login = ( TUI_Login )GameInfo.UIMgr.GetUI( eUI.Login );
        if ( _TUI_Login == null )
            return;

		_TUI_Login.Rcv_CreatRole();
    }

    //登入成功,或從舊的Server登入到新的Sercver
	public void Rcv_001_010( ByteArrayBuffer vMsg )
    {
        // The session id is read as an unsigned 32-bit value, logged, and stored on the socket
        // object owned by NetMgr.
        uint vSessionID = vMsg.ReadUInt();
        GameInfo.DebugMsg( "SessionID: " + vSessionID.ToString() );

        GameInfo.NetMgr.Socket.SessionID = vSessionID;
    }

    //系統斷線
	public void Rcv_001_011( ByteArrayBuffer vMsg )
    {
        // Pinging is switched off and the socket closed before any dialog opens, and HideNet runs
        // at the end for both branches.
        byte vResult = vMsg.ReadByte();

        GameInfo.NetMgr.IsCanPing = false;
        GameInfo.NetMgr.CloseSocket( 5, true );

        //代表由遊戲伺服器斷線
        if( vResult == 1 )
        {
            // Result 1 offers two buttons, ReLogin and Logout2, labelled with texts 40028 and
            // 40029; every other value falls to a single ReLogin button.
            GameInfo.UIMgr.OpenUI<rUI_HaveBtnMsg>
            (
                eUI.HaveBtnMsg,
                new rUI_HaveBtnMsg
                (
                    string.Empty,
                    Const_Common.GetDataString( 60034 ),
                    0,
                    GameInfo.GameMgr.ReLogin,
                    GameInfo.GameMgr.Logout2,
                    Const_Common.GetDataString( 40028 ),
                    Const_Common.GetDataString( 40029 )
                )
            );
        }
        else
        {
            GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>
            (
                eUI.OneBtnMsg,
                new rUI_OneBtnMsg
                ( 
                    string.Empty, 
                    Const_Common.GetDataString( 60035 ), 
                    Const_Common.GetDataString( 60036 ), 
                    GameInfo.GameMgr.ReLogin 
                ) 
            );
        }

        GameInfo.UIMgr.HideNet();
    }

    //重換場 回傳狀態
	public void Rcv_001_012( ByteArrayBuffer vMsg )
    {
        // Error values 0 to 4 each map to their own bubble text, and anything larger shows the
        // fallback text 60042.
        byte vErr = vMsg.ReadByte();

        switch ( vErr )
        {
            case 0:
                GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60037 ), "[FFFF00]", 1f );
                break;
            case 1:
                GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60038 ), "[FFFF00]", 1f );
                break;
            case 2:
                GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60039 ), "[FFFF00]", 1f );
                break;
            case 3:
                GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60040 ), "[FFFF00]", 1f );
                break;
            case 4:
                GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60041 ), "[FFFF00]", 1f );
                break;
            default:
                GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60042 ), "[FFFF00]", 1f );
                break;
        }
    }


    //FB是否使用提示訊息
    public void Rcv_001_013(ByteArrayBuffer vMsg)
    {
        byte vIsOpen = vMsg.ReadByte();
        // Only the value 1 shows the notice; 0 or any other value returns without opening UI.
        if (vIsOpen != 1) return;

        GameInfo.UIMgr.OpenUI<rUI_Msg>
        (
        eUI.Msg,
        new rUI_Msg
        (
        string.Empty, 
        Const_Common.GetDataString( 60280 ), 
        null
        )
        );
    }

    //大廳進換場
	public void Rcv_001_019( ByteArrayBuffer vMsg )
    {
        // The buffer is not read; whether a hall change was requested locally decides between
        // running ChangeHall with the stored ToServerIP through CoroutineMgr and logging out with
        // Logout2.
        if ( GameInfo.GameMgr.ChangeHallData.ChangeHallEvent != null )
        {
            GameInfo.CoroutineMgr.StartCoroutine( GameInfo.GameMgr.ChangeHall( GameInfo.GameMgr.ChangeHallData.ToServerIP ), null );
            return;
        }
        else
        {
            GameInfo.GameMgr.Logout2( null );
        }
    }

    //前端功能開關
    public void Rcv_001_082(ByteArrayBuffer vMsg)
    {
        // The current ClientSW value is handed to ReadObject and the returned object is assigned
        // back, replacing the switch set for the whole client.
        GameInfo.ClientSW = vMsg.ReadObject<rClientSW>(GameInfo.ClientSW);
    }

    //封包Log回應
	public void Rcv_001_199( ByteArrayBuffer vMsg )
    {
        // Arrival of this message alone counts as a ping reply; its body is ignored.
        GameInfo.NetMgr.DoRevPing();
    }

    //踢除訊息
	public void Rcv_001_255( ByteArrayBuffer vMsg )
    {
        // The id is read before Logout so it can still be shown, formatted into text 60043, after
        // the session is dropped.
        ushort  _VailID     = vMsg.ReadUShort();
        GameInfo.GameMgr.Logout();

        GameInfo.UIMgr.OpenUI<rUI_Msg>
        (
        eUI.Msg,
            new rUI_Msg
            (
                string.Empty,
                string.Format( Const_Common.GetDataString( 60043 ), _VailID ),
                null
            )
        );
    }

    //倍率
	public void Rcv_002_020( ByteArrayBuffer vMsg )
    {
        // Fields are read as one byte then three ints in this order and forwarded unchanged to
        // Update_Obj.
        byte vKind              = vMsg.ReadByte();
        int vRate               = vMsg.ReadInt();
        int vTextID             = vMsg.ReadInt();
        int vTime               = vMsg.ReadInt();
        GameInfo.RoleMgr.Update_Obj( vKind, vRate, vTextID, vTime );
    }

    //更新前端限時物件
    public void Rcv_002_021( ByteArrayBuffer vMsg )
    {
        byte vKind              = vMsg.ReadByte();
        int vIndex              = vMsg.ReadInt();
        ushort vSpritMoveID     = vMsg.ReadUShort();
        byte vTypeLayout        = vMsg.ReadByte();
        // The total show time is the only double read in this class; it follows the byte, int,
        // unsigned short and byte fields in order.
        double vTotalShowTime   = vMsg.ReadDouble();
        GameInfo.RoleMgr.Update_LimitedTimeObj( vKind, vIndex, vSpritMoveID, vTypeLayout, vTotalShowTime );
    }

	//關卡攻略上限
	public void Rcv_002_023( ByteArrayBuffer vMsg )
	{
		// The rate is multiplied by 100 before formatting, so a rate of 3 shows 300; a positive
		// flag adds text 60044 as the second argument, otherwise that argument is an empty string.
		int vRate = vMsg.ReadInt();
		int vFlag = vMsg.ReadInt();

		string vAppend = string.Empty;
		if ( vFlag > 0 )
			vAppend = Const_Common.GetDataString( 60044 );

		GameInfo.UIMgr.OpenUI<rUI_Msg>
		(
		eUI.Msg,
			new rUI_Msg
			(
				string.Empty,
				 string.Format( Const_Common.GetDataString( 60045 ), vRate * 100, vAppend ),
				null
			)
		);
	}

    //接收JP
    public void Rcv_005_014(ByteArrayBuffer vMsg)
    {
        byte vKind              = vMsg.ReadByte();
        // The jackpot value is an unsigned 64-bit number passed with its kind byte to
        // JPMgr.Rcv_JP.
        UInt64 vJP              = vMsg.ReadULong();
        GameInfo.JPMgr.Rcv_JP( vKind, vJP );
    }


    /* [Chat] */

    //[Main]自己輸入的字串
	public void Rcv_006_001( ByteArrayBuffer vMsg )
    {
		// Fields come in order int, unsigned short, byte-sized string reader, unsigned-short-sized
		// string reader, byte; the constants passed to CheckMessage mark this as category 1 with
		// no target user.
		int vUserDBID = vMsg.ReadInt();
		ushort vHeadID = vMsg.ReadUShort();
		string vNickName = vMsg.ReadStringByByte();
		string vMessage = vMsg.ReadStringByUShort();
		byte vFlag = vMsg.ReadByte();

		GameInfo.ChatMgr.CheckMessage( 1, 0, vMessage, vUserDBID, vHeadID, vNickName, 0, 0, string.Empty, 1, vFlag );
    }

    //[Common]自己輸入字串
	public void Rcv_006_002( ByteArrayBuffer vMsg )
    {
        byte vKind          = vMsg.ReadByte();
        int vUserDBID       = vMsg.ReadInt();
        int vToUserDBID     = vMsg.ReadInt();

        //暫時設定
        ushort MyHeadID     = GameInfo.RoleMgr.HeadID;
        // Both sender and target head ids and nicknames default to the local role's values and are
        // replaced only when kind is 0.
        ushort ToHeadID     = GameInfo.RoleMgr.HeadID;
        string MyNickName   = GameInfo.RoleMgr.NickName;
        string ToNickName   = GameInfo.RoleMgr.NickName;

        string vMessage     = string.Empty;
        // The default text is chosen from CHAT_Error03 by kind, or the literal id "50958" when
        // kind is past the end of that table.
        if ( vKind < Const_Common.CHAT_Error03.Length )
            vMessage = Const_Common.CHAT_Error03[vKind];
        else
            vMessage = "50958";

        // Only kind 0 carries the extra head ids, nicknames and message text; for any other kind
        // nothing more is read and the chosen table entry is resolved with GetDataString instead.
        if ( vKind == 0 )
        {
            MyHeadID        = vMsg.ReadUShort();
            ToHeadID        = vMsg.ReadUShort();
            MyNickName      = vMsg.ReadStringByByte();
            ToNickName      = vMsg.ReadStringByByte();
            vMessage   = vMsg.ReadStringByUShort();
        }
        else
        {
            vMessage   = Const_Common.GetDataString( vMessage );
        }

        GameInfo.ChatMgr.CheckMessage( 2, vKind, vMessage, vUserDBID, MyHeadID, MyNickName, vToUserDBID, ToHeadID, ToNickName, 0, 0 );
    }

    //[Main & System]展示系統訊息
	public void Rcv_006_003( ByteArrayBuffer vMsg )
    {
        byte vKind              = vMsg.ReadByte();
        string vMessage         = vMsg.ReadStringByUShort();
        // The kind byte goes straight to SetShowKind, so it uses the same bit flags as the system
        // notices built by SetMessage.
        SetShowKind( vKind, vMessage );
    }

    //[Main]個人戰績或其他個人因素造成無法聊天或發送通知的訊息
	public void Rcv_006_010( ByteArrayBuffer vMsg )
    {
		byte vErr = vMsg.ReadByte();
		string vMessage = string.Empty;

		if ( vErr == 1 )
		{
			// The remaining mute time is MuteTime minus the server clock; it only matters when the
			// error is 1.
			TimeSpan vRemain = GameInfo.RoleMgr.OD.MuteTime - GameInfo.GameMgr.ServerTime;
			//傳送訊息
			vMessage = Const_Common.GetDataString( Const_Common.CHAT_Error01[vErr] );

			//禁言時間計算
			if ( vRemain.TotalMinutes >= 1 )
			{
				// Minutes are truncated, not rounded: a remaining 2 minutes 50 seconds gives
				// TotalMinutes 2.83 and shows 2.
				int vMinutes   = ( int )vRemain.TotalMinutes;
				vMessage  = string.Format( Const_Common.GetDataString( Const_Common.CHAT_Error02[0] ), vMinutes.ToString() );
			}
			else
			{
				// Less than one full minute, including a zero or negative remainder, uses the
				// second CHAT_Error02 text with no number.
				vMessage = Const_Common.GetDataString( Const_Common.CHAT_Error02[1] );
			}
			eChatShowKind vShowKind = eChatShowKind.Muted;
			GameInfo.ChatMgr.AddCommon( new rChatItem( true, 0, 0, string.Empty, string.Empty, vMessage, ( int )vShowKind, 0, 0 ), true );
		}
		else if ( vErr == 2 || vErr == 3 || vErr == 4 )
		{
			//傳送訊息
			vMessage = Const_Common.GetDataString( Const_Common.CHAT_Error01[vErr] );
			// Errors 2, 3 and 4 index CHAT_Error01 directly and are added with the same Muted
			// kind; error 0 or values above 4 add nothing.
			eChatShowKind vShowKind = eChatShowKind.Muted;
			GameInfo.ChatMgr.AddCommon( new rChatItem( true, 0, 0, string.Empty, string.Empty, vMessage, ( int )vShowKind, 0, 0 ), true );
		}
    }

    //[System]系統通知
	public void Rcv_006_200( ByteArrayBuffer vMsg )
    {
        // Reads a kind byte and a data id, then walks the looked-up template to pull each argument
        // from the buffer in the order its markers appear.
        byte    vKind   = vMsg.ReadByte();
        int vValue		= 0;
		byte vLength   	= 0;
        string    vText = string.Empty;

        ushort vDataID  = vMsg.ReadUShort();

        // Ids above 25001 are rejected before any lookup; nothing more is read from the buffer in
        // that case.
        if ( vDataID < 0 || vDataID > 25001 )
        {
            GameInfo.DebugMsg( "SeverMessage Error 1" );
            return;
        }

        string vString = Const_Common.GetDataString( vDataID );
        GameInfo.DebugMsg( "006_200:\n " + vString );
        // The empty check comes first, but string equality tolerates null, so a null lookup still
        // reaches the next check.
        if ( vString == string.Empty )
        {
            GameInfo.DebugMsg( "SeverMessage Error 2" );
            return;
        }

        if ( vString == null )
        {
            GameInfo.DebugMsg( "SeverMessage Error 3" );
            return;
        }

		List<string> _List = new List<string>();
        // The loop stops one character early so vString[_i + 1] is always in range; a trailing '%'
        // is therefore never treated as a marker.
        for ( int _i = 0; _i + 1 < vString.Length; _i++ )
        {
            if( vString[_i] == '%' && vString[_i + 1] == 'd' )
            {
                // A "%d" marker consumes one int from the buffer and stores its decimal text.
                vValue = vMsg.ReadInt();
                _List.Add( vValue.ToString() );
            }


            if( vString[_i] == '%' && vString[_i + 1] == 's' )
            {
                // A "%s" marker consumes a length byte and then that many characters, so a single
                // text argument is at most 255 long.
                vLength = vMsg.ReadByte();
                vText = vMsg.ReadString( vLength );
                _List.Add( vText );
            }

            if( vString[_i] == '%' && vString[_i + 1] == 'q' )
            {
                // A "%q" marker consumes an int that is turned into text through GetDataGameString
                // rather than shown as a number.
                vValue = vMsg.ReadInt();
                vText = Const_Common.GetDataGameString( vValue );
                _List.Add( vText );
            }
        }

        // Example: for a template "Got {0}%d from {1}%s" the buffer yields an int 5 and the text
        // "Amy", giving the list ["5", "Amy"].
        SetMessage( vKind, vString, _List.ToArray() );
    }

    //將訊息等等訊息轉換後，再分配聊天訊息類別
    public void SetMessage( byte vKind, string vDataString, string[] vShowString )
    {
        // Removes every "%d", "%s" and "%q" pair from the template and then formats what is left
        // with the collected strings.
        string s = string.Empty;
		for ( int i = 0; i < vDataString.Length; i++ )
        {
            bool vHasNext = i + 1 < vDataString.Length;
            // A '%' followed by any other character, or a '%' at the very end, is copied through
            // unchanged.
            if ( vHasNext && vDataString[i] == '%' && vDataString[i + 1] == 'd' )
            {
                i++;
            }
            else if ( vHasNext && vDataString[i] == '%' && vDataString[i + 1] == 's' )
            {
                i++;
            }
            else if ( vHasNext && vDataString[i] == '%' && vDataString[i + 1] == 'q' )
            {
                i++;
            }
            else
            {
                s += vDataString[i];
            }
        }

        // Since the markers are stripped, arguments only appear through composite placeholders
        // such as {0}: "Got {0}%d coins" becomes "Got {0} coins" and then "Got 5 coins"; a lone
        // brace in the text makes string.Format throw.
        string vContent = string.Format( s, vShowString );
        SetShowKind( vKind, vContent );
    }

    //判斷聊天訊息類別
    private void SetShowKind( byte vKind, string vContent )
    {
        // Bits are tested in a fixed order and later matches overwrite earlier ones, so the last
        // matching chat kind wins.
        eChatShowKind vShowKind = eChatShowKind.None;
        if ( ( vKind & 1 ) == 1 )
        {
            vShowKind = eChatShowKind.Common;
        }

        if ( ( vKind & 2 ) == 2 )
        {
            vShowKind = eChatShowKind.System;
        }

        // Value 3 sets both lower bits, so it overrides Common and System with Both.
        if ( ( vKind & 3 ) == 3 )
        {
            vShowKind = eChatShowKind.Both;
        }

        //跑馬燈
        if ( ( vKind & 4 ) == 4 )
        {
            // The marquee bit is independent of the chat kind: kind 4 alone reaches the marquee
            // but leaves the kind as None and adds nothing to chat.
            GameInfo.MarqueeMgr.AddMsg( new rMarqueeItem( vContent ) );
        }

        //常數資料
        if ( ( vKind & 8 ) == 8 )
        {
            // Bit 8 overrides everything before it; for example kind 13 (8+4+1) goes to the
            // marquee and is added to chat as CycleSystem, not Common.
            vShowKind = eChatShowKind.CycleSystem;
        }

        // Only None skips the chat list; every other kind adds the same system-style item that
        // differs only in its kind value.
        switch ( vShowKind )
        {
            case eChatShowKind.Common:
            case eChatShowKind.System:
            case eChatShowKind.Both:
            case eChatShowKind.CycleSystem:
                GameInfo.ChatMgr.AddCommon( new rChatItem( true, 0, 0, string.Empty, string.Empty, vContent, ( int )vShowKind, 0, 0 ), true );
                break;
        }
    }
	#region Roule
    /* [Roule] */

    //物件抽獎
	public void Rcv_007_001( ByteArrayBuffer vMsg )
    {
        // The pending-send flag is cleared before the error byte is read, so it is reset whatever
        // the result.
        GameInfo.NetMgr.mRouleSendCheck = false;
        byte vErr               = vMsg.ReadByte();

        if ( vErr == 0 )
        {
            ushort vItemID      = vMsg.ReadUShort();
            ushort vIconID      = vMsg.ReadUShort();
            int vSelectCuntdown = vMsg.ReadInt();

            // If no lottery UI is open one is created; if one is open for the same item its prize
            // icon is updated in place, otherwise it is closed and reopened with the new item.
            TUI_Roule _TUI_Rooule = ( TUI_Roule )GameInfo.UIMgr.GetUI( eUI.Roule );
            if ( _TUI_Rooule == null )
            {
                GameInfo.UIMgr.OpenUI<rUI_Roule>( eUI.Roule, new rUI_Roule( vItemID, vIconID, vSelectCuntdown ) );
            }
            else
            {
                if ( _TUI_Rooule.BaseRoule.UseItemID == vItemID )
                {
                    _TUI_Rooule.BaseRoule.SetPrizeIcon( vItemID, vIconID, vSelectCuntdown, false );
                }
                else
                {
                    GameInfo.UIMgr.CloseUI( eUI.Roule );
                    GameInfo.UIMgr.OpenUI<rUI_Roule>( eUI.Roule, new rUI_Roule( vItemID, vIconID, vSelectCuntdown ) );
                }
            }
        }
        else
        {
            // The item id follows the error byte in failure replies too and is read before the
            // error text is chosen.
            ushort vItemID              = vMsg.ReadUShort();
            string vString              = string.Empty;

            // Errors inside the P007_Err01 table use that table; 11 is only checked when the table
            // is shorter than 12 entries, because the first test wins.
            if ( vErr < Const_Common.P007_Err01.Length ) //前八筆
            {
                vString  = Const_Common.GetDataString( Const_Common.P007_Err01[vErr] );
            }
            else if ( vErr == 11 )
            {
                vString = Const_Common.GetDataString( Const_Common.P007_Err01_11 );
            }

            // An error with no mapped text leaves the string empty and no message box opens.
            if ( vString.Length > 0 )
                GameInfo.UIMgr.OpenUI<rUI_Msg>( eUI.Msg, new rUI_Msg( string.Empty, vString, null ) );
        }
    }

    //收取物件獎項
	public void Rcv_007_002( ByteArrayBuffer vMsg )
    {
        byte vErr                   = vMsg.ReadByte();

        TUI_Roule _TUI_Roule        = ( TUI_Roule )GameInfo.UIMgr.GetUI( eUI.Roule );
        if ( _TUI_Roule == null )
            return;

        // The error byte is passed to ShowGetPrizePic only when the lottery UI is open; otherwise
        // the reply is dropped.
        _TUI_Roule.BaseRoule.ShowGetPrizePic( vErr );
    }

    //文字抽獎
	public void Rcv_007_003( ByteArrayBuffer vMsg )
    {
        // Same flow as object lottery: the flag is cleared first and a success updates, opens or
        // replaces the lottery UI by item id.
        GameInfo.NetMgr.mRouleSendCheck = false;
        byte vErr                       = vMsg.ReadByte();

        if ( vErr == 0 )
        {
            ushort vItemID              = vMsg.ReadUShort();
            ushort vIconID              = vMsg.ReadUShort();
            int vSelectCuntdown         = vMsg.ReadInt();

            TUI_Roule _TUI_Roule        = ( TUI_Roule )GameInfo.UIMgr.GetUI( eUI.Roule );
            if ( _TUI_Roule == null )
            {
                GameInfo.UIMgr.OpenUI<rUI_Roule>( eUI.Roule, new rUI_Roule( vItemID, vIconID, vSelectCuntdown ) );
            }
            else
            {
                if( _TUI_Roule.BaseRoule.UseItemID == vItemID )
                {
                    _TUI_Roule.BaseRoule.SetPrizeIcon( vItemID, vIconID, vSelectCuntdown, false );
                }
                else
                {
                    GameInfo.UIMgr.CloseUI( eUI.Roule );
                    GameInfo.UIMgr.OpenUI<rUI_Roule>( eUI.Roule, new rUI_Roule( vItemID, vIconID, vSelectCuntdown ) );
                }
            }
        }
        else
        {
            ushort vItemID              = vMsg.ReadUShort();
            string vString              = string.Empty;
            // Because the table is checked first, the dedicated texts for 6 and 11 are used only
            // when P007_Err01 is too short to contain those indexes.
            if ( vErr < Const_Common.P007_Err01.Length )
            {
                vString = Const_Common.GetDataString( Const_Common.P007_Err01[vErr] );
            }
            else if ( vErr == 6 )
            {
                vString = Const_Common.GetDataString( Const_Common.P007_Err03_06 );
            }
            else if( vErr == 11 )
            {
                vString = Const_Common.GetDataString( Const_Common.P007_Err01_11 );
            }

            if ( vString.Length > 0 )
                GameInfo.UIMgr.OpenUI<rUI_Msg>( eUI.Msg, new rUI_Msg( string.Empty, vString, null ) );
        }
    }
#endregion

    /* [GiftBox] */

    //取得禮物盒獎項
	public void Rcv_008_001( ByteArrayBuffer vMsg )
    {
        // Only result 0 changes UI; results 1 to 4 and 99 only log debug text, and any other value
        // does nothing.
        byte vResult                = vMsg.ReadByte();
        switch ( vResult )
        {
            case 0:
                GameInfo.BubbleMsgMgr.AddMsg( Const_Common.GetDataString( 60046 ), "[FFFF00]", 1f );

                // GameKind picks which slot screen receives Rcv_UseItem; each branch returns early
                // if that screen or its inner slot is missing.
                switch ( GameInfo.RoleMgr.GameKind )
                {
                    case 110:
                        {
                            TUI_NewHeroSlot _TUI_HeroSlot          = ( TUI_NewHeroSlot )GameInfo.UIMgr.GetUI( eUI.HeroSlot );
                            if ( _TUI_HeroSlot == null )
                                return;

                            if ( _TUI_HeroSlot.HeroSlot == null )
                                return;

                            _TUI_HeroSlot.HeroSlot.Rcv_UseItem();
                        }
                        break;
                    case 111:
                        {
                            TUI_RaltalioSlot _TUI_RaltalioSlot          = ( TUI_RaltalioSlot )GameInfo.UIMgr.GetUI( eUI.RaltalioSlot );
                            if ( _TUI_RaltalioSlot == null )
                                return;

                            if ( _TUI_RaltalioSlot.Slot == null )
                                return;

                            _TUI_RaltalioSlot.Slot.Rcv_UseItem();
                        }
                        break;
                    case 112:
                        {
                            TUI_FruitSlot _TUI_FruitSlot          = ( TUI_FruitSlot )GameInfo.UIMgr.GetUI( eUI.FruitSlot );
                            if ( _TUI_FruitSlot == null )
                                return;

                            if ( _TUI_FruitSlot.Slot == null )
                                return;

                            _TUI_FruitSlot.Slot.Rcv_UseItem();
                        }
                        break;
                    case 113:
                        {
                            TUI_OceanSlot _TUI_OceanSlot          = ( TUI_OceanSlot )GameInfo.UIMgr.GetUI( eUI.OceanSlot );
                            if ( _TUI_OceanSlot == null )
                                return;

                            if ( _TUI_OceanSlot.Slot == null )
                                return;

                            _TUI_OceanSlot.Slot.Rcv_UseItem();
                        }
                        break;
                    case 114:
                        {
                            TUI_TSGirlsSlot _TUI_TSGirlsSlot          = ( TUI_TSGirlsSlot )GameInfo.UIMgr.GetUI( eUI.TsGirlsSlot );
                            if ( _TUI_TSGirlsSlot == null )
                                return;

                            if ( _TUI_TSGirlsSlot.Slot == null )
                                return;

                            _TUI_TSGirlsSlot.Slot.Rcv_UseItem();
                        }
                        break;
                    case 115:
                        {
                            TUI_FlowerSlot _TUI_FlowerSlot          = ( TUI_FlowerSlot )GameInfo.UIMgr.GetUI( eUI.FlowerSlot );
                            if ( _TUI_FlowerSlot == null )
                                return;

                            if ( _TUI_FlowerSlot.Slot == null )
                                return;

                            _TUI_FlowerSlot.Slot.Rcv_UseItem();
                        }
                        break;
                    case 14:
                        {
                            // Kind 14 only checks that the scratch screen and its inner object
                            // exist and then calls nothing.
                            TUI_Scratch _TUI_Rooule = ( TUI_Scratch )GameInfo.UIMgr.GetUI( eUI.Scratch );
                            if ( _TUI_Rooule == null )
                                return;

                            if ( _TUI_Rooule.OUIScratch == null )
                                return;
                        }
                        break;
                    // Kinds 116 and any value not listed do nothing beyond the bubble already
                    // shown.
                    case 116:
                        break;
                    case 118://南瓜
                        {
                            TUI_SouthSlot _TUI_SouthSlot          = ( TUI_SouthSlot )GameInfo.UIMgr.GetUI( eUI.SouthSlot );
                            if ( _TUI_SouthSlot == null )
                                return;

                            if ( _TUI_SouthSlot.Slot == null )
                                return;

                            _TUI_SouthSlot.Slot.Rcv_UseItem();
                        }
                        break;

                    case 120://小丑
                        {
                            TUI_JokerSlot _TUI_JokerSlot = (TUI_JokerSlot)GameInfo.UIMgr.GetUI(eUI.JokerSlot);
                            if (_TUI_JokerSlot == null)
                                return;

                            if (_TUI_JokerSlot.Slot == null)
                                return;

                            _TUI_JokerSlot.Slot.Rcv_UseItem();
                        }
                        break;
                    case 123://割草牛
                        {
                            TUI_MowCowSLot _TUI_MowSlot = (TUI_MowCowSLot)GameInfo.UIMgr.GetUI(eUI.MowCowSlot);
                            if (_TUI_MowSlot == null)
                                return;

                            if (_TUI_MowSlot.Slot == null)
                                return;

                            _TUI_MowSlot.Slot.Rcv_UseItem();
                        }
                        break;
                }
                break;
            case 1:
                GameInfo.DebugMsg( Const_Common.GetDataString( 60047 ) );
                break;/* 沒此物品 */
            case 2:
                GameInfo.DebugMsg( Const_Common.GetDataString( 60048 ) );
                break;/* 該道具沒有設定介面 */
            case 3:
                GameInfo.DebugMsg( Const_Common.GetDataString( 60049 ) );
                break;/* 使用須知未填寫 */
            case 4:
                GameInfo.DebugMsg( Const_Common.GetDataString( 60050 ) );
                break;/* 禮物贈送個數為0 */
            case 99:
                GameInfo.DebugMsg( Const_Common.GetDataString( 60051 ) );
                break;/* 重複收取 */
        }
    }

    //房間禮物盒
	public void Rcv_008_002( ByteArrayBuffer vMsg )
    {
        byte vResult        = vMsg.ReadByte();

        {
            // The item count is read as an int and exactly that many TManItem objects are read,
            // each by passing the still-empty slot to ReadObject.
            int _iCount     = vMsg.ReadInt();
            TManItem[] _ManItems = new TManItem[_iCount];

            for ( int i = 0; i < _iCount; i++ )
            {
                _ManItems[i] = vMsg.ReadObject<TManItem>( _ManItems[i] );
            }

            // The item list only opens while the gift box screen is open and the current gift
            // item's data row has Value_7 equal to 1.
            TUI_GiftBox _TUI_GiftBox = ( TUI_GiftBox )GameInfo.UIMgr.GetUI( eUI.GiftBox );
            if ( _TUI_GiftBox != null )
            {
				rItemData vItemData;
				vItemData = new rItemData();
				// Scans every item data row by index for the id in GetGiftItemID; the loop does
				// not stop at the first match.
				for ( int i = 0; i < GameInfo.DataMgr.Data_ItemData.Count; i++ )
                {
					vItemData = GameInfo.DataMgr.Data_ItemData.GetDataByIndex( i );
					if ( vItemData.ID == GameInfo.RoleMgr.GetGiftItemID )
                    {
						if ( vItemData.Value_7 == 1 )
                        {
                            GameInfo.UIMgr.OpenUI<rUI_ItemList>( eUI.ItemList, new rUI_ItemList( Const_Common.GetDataString( 60052 ), _ManItems ) );
                        }
                    }
                }
            }
        }
    }

    //道具使用全服通知
    public void Rcv_008_010(ByteArrayBuffer vMsg)
    {
        byte vResult = vMsg.ReadByte();

        switch (vResult)
        {
            case 0:
                ushort vLuckEff = vMsg.ReadUShort();
                // The effect row is looked up by the unsigned short key just read, and its
                // EvolutionID is compared with the local role's HeadID.
                rLuckEffect vLucEffData = GameInfo.DataMgr.Data_LuckEffect.GetDataByKey(vLuckEff);

                TUI_Base _TUI_Person = null;
                // The same check runs for five screens in turn, user info, common bar, and three
                // slot screens; each open one reloads its symbol model only when the role's head
                // id equals EvolutionID.
                _TUI_Person = GameInfo.UIMgr.GetUI(eUI.UserInfo);    //刷新user物件
                if (_TUI_Person != null)
                {
                    if (GameInfo.RoleMgr.Base.HeadID == vLucEffData.EvolutionID)
                    {
                        ((TUI_UserInfo)_TUI_Person).Person.Symbol.LoadModel((int)vLucEffData.EvolutionID);
                    }
                }

                _TUI_Person = GameInfo.UIMgr.GetUI(eUI.Common);    //刷新user物件
                if (_TUI_Person != null)
                {
                    if (GameInfo.RoleMgr.Base.HeadID == vLucEffData.EvolutionID)
                    {
                        ((TUI_Common)_TUI_Person).TopBar.Symbol.LoadModel((int)vLucEffData.EvolutionID);
                    }
                }

                _TUI_Person = GameInfo.UIMgr.GetUI(eUI.HeroSlot);    //刷新user物件
                if (_TUI_Person != null)
                {
                    if (GameInfo.RoleMgr.Base.HeadID == vLucEffData.EvolutionID)
                    {
                        ((TUI_NewHeroSlot)_TUI_Person).SymBol.LoadModel((int)vLucEffData.EvolutionID);
                    }
                }

                _TUI_Person = GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);    //刷新user物件
                if (_TUI_Person != null)
                {
                    if (GameInfo.RoleMgr.Base.HeadID == vLucEffData.EvolutionID)
                    {
                        ((TUI_RaltalioSlot)_TUI_Person).Symbol.LoadModel((int)vLucEffData.EvolutionID);
                    }
                }

                _TUI_Person = GameInfo.UIMgr.GetUI(eUI.FruitSlot);    //刷新user物件
                if (_TUI_Person != null)
                {
                    if (GameInfo.RoleMgr.Base.HeadID == vLucEffData.EvolutionID)
                    {
                        ((TUI_FruitSlot)_TUI_Person).Symbol.LoadModel((int)vLucEffData.EvolutionID);
                    }
                }
                break;
            case 1:
                // Failure results 1 to 4 each show a bubble; any other value is silently ignored.
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60053), "[FFFF00]", 1f); 

                break;/* 沒此物品 */
            case 2:
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60054), "[FFFF00]", 1f); 
                break;/* 非立即使用道具 */
            case 3:
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60055), "[FFFF00]", 1f); 
                break;/* 找不到該效果 */
            case 4:
                GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(60056), "[FFFF00]", 1f); 
                break;/* kind找不到 */
        }
    }

    /* [Shop] */

    //接收兌換資料
    public void Rcv_010_011(ByteArrayBuffer vMsg)
    {
        // The whole buffer is handed to the shop screen unread; if the shop is not open the
        // message is dropped.
        TUI_Shop _TUI_Shop = (TUI_Shop)GameInfo.UIMgr.GetUI(eUI.Shop);
        if (_TUI_Shop != null)
        {
            _TUI_Shop.Rcv_ExchagneData(vMsg);
        }
    }

    //兌換進行中，回傳是否成功進入兌換區
	public void Rcv_010_015( ByteArrayBuffer vMsg )
    {
        byte vResult                = vMsg.ReadByte();
        switch ( vResult )
        {
            // Success opens a one-button box only while the shop screen is open, and its button
            // calls that shop's Button_BarterOver.
            case 0: 
                TUI_Shop _TUI_Shop    = ( TUI_Shop )GameInfo.UIMgr.GetUI( eUI.Shop );
                if ( _TUI_Shop != null )
                {
                    GameInfo.UIMgr.OpenUI<rUI_OneBtnMsg>
                    (
                        eUI.OneBtnMsg,
                        new rUI_OneBtnMsg 
                        ( 
                            string.Empty, 
                            Const_Common.GetDataString( 60057 ), 
                            Const_Common.GetDataString( 40001 ), 
                            _TUI_Shop.Button_BarterOver 
                        ) 
                    );
                }
                break;
            case 99: 
                GameInfo.UIMgr.OpenUI<rUI_Msg>
                (
                    eUI.Msg,
                    new rUI_Msg( string.Empty, Const_Common.GetDataString( 60058 ), null )
                );
                break;
            default:
                // Every result other than 0 and 99 is used directly as an index into
                // Const_Exchange.ErrMsg, so it must be inside that table's range.
                GameInfo.UIMgr.OpenUI<rUI_Msg>
                (
                    eUI.Msg,
                    new rUI_Msg( string.Empty, Const_Common.GetDataString( Const_Exchange.ErrMsg[vResult] ), null )
                );
                break;
        }
    }

    /* [Table] */

    //請求桌台資訊
	public void Rcv_014_001( ByteArrayBuffer vMsg )
    {
        // The body is decompressed before the first read, so every field below comes from the
        // decompressed data.
        vMsg.Decompress();
		int vResult = vMsg.ReadByte();
		if ( vResult != 0 )
			return;

		// The store count is a single byte, so at most 255 stores are read, each by ReadObject
		// into its empty slot.
		int vCount = vMsg.ReadByte();
		rStore[] _Stores = new rStore[vCount];

		for ( int i = 0; i < _Stores.Length; i++ )
			_Stores[i] = vMsg.ReadObject<rStore>( _Stores[i] );

		// The store array itself is the parameter passed when opening the sub-map UI.
		GameInfo.UIMgr.OpenUI<rStore[]>( eUI.SubMap, _Stores );
    }

    //更換圖示
    public void Rcv_014_002(ByteArrayBuffer vMsg)
    {
        // A count byte is followed by that many single-byte ids, and the array is passed as the
        // parameter when opening the game UI.
        byte vCount                 = vMsg.ReadByte();
        byte[] vID                  = new byte[vCount];
        for ( int i = 0; i < vID.Length; i++ )
        {
            vID[i]                  = vMsg.ReadByte();
        }

        GameInfo.UIMgr.OpenUI<byte[]>( eUI.Game, vID );
    }

    //查詢回傳內容
	public void Rcv_014_004( ByteArrayBuffer vMsg )
    {
		// Parsing is left to the Rcv_TableInfo coroutine, started through CoroutineMgr with the
		// same buffer.
		GameInfo.CoroutineMgr.StartCoroutine( Rcv_TableInfo( vMsg ), null );
    }
}
