/*
 * Holds one Bingo table's summary and renders it into a list slot. rBingoGameInfo carries the
 * values read from the server. TUI_BingoInfo caches the slot's child labels and sprite in Awake,
 * writes the values when Info is assigned, and hides the slot by moving it off position rather
 * than deactivating it.
 */
using UnityEngine;

public class rBingoGameInfo
{
  public byte TableID;
  public byte Status;
  public byte PeopleNum;
  public byte CardCount;
  public int  SingleCard;

  public rBingoGameInfo()
  {
  }
}

public class TUI_BingoInfo : MonoBehaviour
{
  rBingoGameInfo mInfo;
  Color mPeopleColor = Color.white;
  UISprite mBackground;
  UILabel mTableID;
  UISprite mStatus;
  UILabel mPeople;
  UILabel mCardCount;
  UILabel mSingleCardMoney;
  string[] mStatusIcon = new string[2] { "UI_B_O_02", "UI_B_O_03" };
  bool mVisible;
  Vector3 mPostion = Vector3.zero;

  public rBingoGameInfo Info
  {
    set { SetInfo(value); }
    get { return mInfo; }
  }

  public bool Visible
  {
    set { SetVisible(value); }
    get { return mVisible; }
  }

  void Awake()
  {
    mTableID = transform.FindChild("TableID").GetComponent<UILabel>();
    mStatus = transform.FindChild("Status").GetComponent<UISprite>();
    mPeople = transform.FindChild("People").GetComponent<UILabel>();
    mCardCount = transform.FindChild("Card").GetComponent<UILabel>();
    mSingleCardMoney = transform.FindChild("Money").GetComponent<UILabel>();

    // The original people color and slot position are captured here so that GetPeopleNum and
    // SetVisible can restore them later.
    mPeopleColor = mPeople.color;
    mPostion = transform.localPosition;
  }
	
	// Update is called once per frame
	void Update ()
    {
	}

  public void Free( )
  {
    mTableID = null;
    mStatus = null;
    mPeople = null;
    mCardCount = null;
    mSingleCardMoney = null;
  }

  void SetInfo( rBingoGameInfo vInfo )
  {
    mInfo = vInfo;
    mTableID.text        = vInfo.TableID.ToString( "D3" );
    mPeople.text         = GetPeopleNum();
    mCardCount.text      = vInfo.CardCount.ToString();
    mSingleCardMoney.text= Info.SingleCard.ToString();

    SetStatus();
  }

  /// <summary>
  /// A count of exactly 20 turns the label red and shows string 50902 instead of the number; any
  /// other count restores the color captured in Awake.
  /// </summary>
  string GetPeopleNum()
  {
    if (mInfo.PeopleNum == 20)
    {
      mPeople.color = Color.red;
      return Const_Common.GetDataString( "50902" );
    }
    else
    {
      mPeople.color = mPeopleColor;
      return mInfo.PeopleNum.ToString();
    }
  }

  void SetStatus()
  {
    // Status 0, 1 and 5 use the second icon, and 2, 3 and 4 use the first, each with the language
    // suffix; any other value leaves the sprite unchanged.
    switch( mInfo.Status )
    {
      case 0:
      case 1:
      case 5:
        mStatus.spriteName = mStatusIcon[1] + GameInfo.RoleMgr.LanguageString;
        break;
      case 2:
      case 3:
      case 4:
        mStatus.spriteName = mStatusIcon[0]+ GameInfo.RoleMgr.LanguageString;
        break;
    }
  }

  void SetVisible( bool vVisible )
  {
    mVisible = vVisible;

    if( mVisible )
      this.transform.localPosition = mPostion;
    else
      this.transform.localPosition = new Vector3( 0.0f , 2000.0f , 0.0f );
  }

}
