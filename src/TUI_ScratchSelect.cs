/*
 * Shows a paged grid of scratch cards on sale and lets the player buy one. BuildUI loads the panel
 * and reads the sale list from the buffer passed in. It sorts that list by card type, copies the
 * matching rows of the scratch data table into mData, and fills nine slots per page from those
 * rows. Clicking a slot stores its mData index in mCardIndex, and the buy dialog, its confirm and
 * record callbacks, and LoadPrizeRecord all read that index to find the chosen card. Confirming
 * sends the card type and card number through NetMgr, and ErrorMsg turns an error code into a
 * bubble message.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LanmeLor.Memory;

public class TUI_ScratchSelect : TUI_Base
{
	private const int mScratchCount = 9;
	private GameObject mPanel_Scratchtelect;
	private GameObject mPanel_Main;
	private GameObject mPanel_List;
	private GameObject mBtn_Exit;
	/// <summary>
	/// Index into mData of the card whose slot was last clicked; EnterScratch sets it, and every
	/// later step for that card reads it.
	/// </summary>
	private int mCardIndex;
	/// <summary>
	/// Number of sale entries read by GetScratchInfo; it sizes both mCardInfo and mData.
	/// </summary>
	private ushort mCount;
	private GameObject mItem;
	/// <summary>
	/// Sale entries from the message, in ascending CardType order once GetScratchInfo returns.
	/// </summary>
	private rLuckyCardSaleInfoType[] mCardInfo;
	private OUIScratchSelect mScratchSelect;
	private ByteArrayBuffer mMsg;
	/// <summary>
	/// Sale entry of the card last confirmed; Button_Confirm sets it before deciding whether to
	/// send the request.
	/// </summary>
	private rLuckyCardSaleInfoType mInfo;
	private rScratch[] mData;
	/// <summary>
	/// Filled by LoadPrizeRecord; CloseUI clears it and then sets it to null.
	/// </summary>
	private List<rSlotPrizeRecord> mPrizeList = new List<rSlotPrizeRecord>();

	public TUI_ScratchSelect(TUIMgr vUIMgr, eUI vUI, string vUIName, eCamera vCameraKind, int vDepth, int vRank)
		: base(vUIMgr, vUI, vUIName, vCameraKind, vDepth, vRank)
	{
		this.mPanel_Scratchtelect = null;
		this.mPanel_Main = null;
		this.mPanel_List = null;
		this.mBtn_Exit = null;
		this.mItem = null;
		this.mScratchSelect = null;
	}

	public ByteArrayBuffer Msg
	{
		get
		{
			return this.mMsg;
		}
		set
		{
			this.mMsg = value;
		}
	}

	public rLuckyCardSaleInfoType Info
	{
		get
		{
			return this.mInfo;
		}
		set
		{
			this.mInfo = value;
		}
	}

	public ushort Count
	{
		get
		{
			return this.mCount;
		}
	}

	/// <summary>
	/// Drops the panel references and the prize list before the base class closes the UI, so
	/// mPrizeList is null afterwards.
	/// </summary>
	public override void CloseUI()
	{
		this.mPanel_Scratchtelect = null;
		this.mPanel_Main = null;
		this.mPanel_List = null;
		this.mBtn_Exit = null;
		this.mPrizeList.Clear();
		this.mPrizeList.TrimExcess();
		this.mPrizeList = null;
		this.mItem = null;
		this.mScratchSelect = null;
		base.CloseUI();
	}

	public override IEnumerator BuildUI<T>(TShell vShell, T vValue)
	{
		this.mShell = vShell;
		object zValue = vValue;
		// The payload must be a ByteArrayBuffer holding the sale list; any other type fails this
		// cast.
		ByteArrayBuffer vCardInfo = (ByteArrayBuffer)zValue;
		this.mUIMgr.ShowLoading(this.mShell, true);
		TResObject vObject = new TResObject();
		yield return GameInfo.CoroutineMgr.StartCoroutine(this.CreateMask(), (EVT_Coroutine)null);
		string vPath = Const_Common.GetLobbyBundle(eBundleKind.None);
		yield return GameInfo.CoroutineMgr.StartCoroutine(GameInfo.DataMgr.LoadBundle(vPath, "Panel_ScratchSelect", vObject, true), (EVT_Coroutine)null);
		this.mPanel_Scratchtelect = (vObject.Obj as GameObject);
		if (this.mPanel_Scratchtelect != null)
		{
			this.AddToBone(this.mPanel_Scratchtelect, string.Empty, eBone.Orginal);
			this.mPanel_Main = this.FindChild("Panel_ScratchSelect/Panel_Main");
			this.mPanel_List = this.FindChild("Panel_ScratchSelect/Panel_Main/Panel_List");
			this.mBtn_Exit = this.FindChild("Panel_ScratchSelect/Panel_Main/Button_Back");
			// Must run before mData is built below, because mCount sizes mData and CheckNeedAdd
			// compares against mCardInfo.
			this.GetScratchInfo(vCardInfo);
			this.mItem = this.FindChild("Panel_ScratchSelect/Panel_Main/ItemList" + GameInfo.RoleMgr.LanguageString);
			// SetCardList at the end reads PageCount from this component, so it has to exist by
			// then.
			this.mScratchSelect = this.mPanel_List.AddComponent<OUIScratchSelect>();
			this.mScratchSelect.Item = this.mItem;
			this.mScratchSelect.CreatItem(this.mPanel_List);
			this.mScratchSelect.DeleteObj();
		}
		base.OnUIClick(this.mBtn_Exit, new OnUIClickEvent(this.Exit), (object)null);
		base.SetEventMask(this.mPanel_Scratchtelect);
		base.SetDepth(this.mShell);
		this.mUIMgr.HideLoading(this.mShell);
		vObject.Dispose();
		vObject = null;
		// mData has one slot per card on sale. Matched table rows are stored from the start in
		// table order, and unused slots stay at the default value.
		this.mData = new rScratch[(int)this.mCount];
		int vFilled = 0;
		// Walks the table in table order, so mData keeps table order rather than the sorted sale
		// order.
		for (int i = 0; i < GameInfo.DataMgr.Data_Scratch.GetCount(); i++)
		{
			rScratch vData = GameInfo.DataMgr.Data_Scratch.GetDataByIndex(i);
			if (this.CheckNeedAdd(vData.ID))
			{
				this.mData[vFilled++] = vData;
			}
		}
		this.SetCardList();
	}

	/// <summary>
	/// True when vID equals the CardType of any of the first mCount sale entries.
	/// </summary>
	private bool CheckNeedAdd(int vID)
	{
		for (int i = 0; i < (int)this.mCount; i++)
		{
			if (vID == (int)this.mCardInfo[i].CardType)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// vObject is the mData index that SetCardList registered for the slot. A card with no
	/// remaining count shows LuckyCardError[3] and opens no dialog; otherwise the buy dialog is
	/// wired to Button_Confirm, Button_Cancel and ControlRecord.
	/// </summary>
	private void EnterScratch(object vObject)
	{
		this.mCardIndex = (int)vObject;
		if (!this.CheckCardCount(this.mData[this.mCardIndex].ID))
		{
			GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Scratch.LuckyCardError[3]), "[FFFF00]", 1f);
			return;
		}
		GameInfo.UIMgr.OpenUI<rUI_BuyMsg>(eUI.BuyMsg, new rUI_BuyMsg(Const_Common.GetDataString(50851), this.GetCradComment(this.mData[this.mCardIndex].ID), 0, new OnUIClickEvent(this.Button_Confirm), new OnUIClickEvent(this.Button_Cancel), new OnUIClickEvent(this.ControlRecord), Const_Common.GetDataString(50852), Const_Common.GetDataString(50853), Const_Common.GetDataString(50854), false));
	}

	private void GetScratchInfo(ByteArrayBuffer vMsg)
	{
		// Each entry after the leading ushort count is read as ushort CardType, ushort CardNumber,
		// int Price, int LastCount, ushort UserLevel, ushort UserVip, int BigLotteryMoney, so the
		// sender must write fields in exactly this order.
		ushort vCount = vMsg.ReadUShort();
		this.mCount = vCount;
		this.mCardInfo = new rLuckyCardSaleInfoType[(int)vCount];
		for (int i = 0; i < (int)vCount; i++)
		{
			this.mCardInfo[i].CardType = vMsg.ReadUShort();
			this.mCardInfo[i].CardNumber = vMsg.ReadUShort();
			this.mCardInfo[i].Price = vMsg.ReadInt();
			this.mCardInfo[i].LastCount = vMsg.ReadInt();
			this.mCardInfo[i].UserLevel = vMsg.ReadUShort();
			this.mCardInfo[i].UserVip = vMsg.ReadUShort();
			this.mCardInfo[i].BigLotteryMoney = vMsg.ReadInt();
		}
		rLuckyCardSaleInfoType vTemp = new rLuckyCardSaleInfoType();
		// For every ordered pair it swaps entries i and j whenever entry i's CardType is smaller,
		// which leaves the array ascending. Example with types 3,1,2: i=1, j=0 gives 1,3,2; then
		// i=2, j=1 gives 1,2,3.
		for (int i = 0; i < (int)vCount; i++)
		{
			for (int j = 0; j < (int)vCount; j++)
			{
				if (j != i)
				{
					if (this.mCardInfo[i].CardType < this.mCardInfo[j].CardType)
					{
						vTemp = this.mCardInfo[i];
						this.mCardInfo[i] = this.mCardInfo[j];
						this.mCardInfo[j] = vTemp;
					}
				}
			}
		}
	}

	/// <summary>
	/// Closes this screen and returns to the lobby.
	/// </summary>
	private void Exit(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.ScratchSelect);
		GameInfo.UIMgr.OpenUI(eUI.Lobby);
	}

	/// <summary>
	/// mInfo is stored even when nothing is sent. Nothing is sent when the matched entry's Price is
	/// 0. The request body is two ushorts: the card type and that entry's CardNumber.
	/// </summary>
	private void Button_Confirm(object vObject)
	{
		int vCardID = this.mData[this.mCardIndex].ID;
		this.mInfo = this.GetSaleInfo(vCardID);
		if (this.mInfo.Price == 0)
		{
			return;
		}
		ByteArrayBuffer vBuffer = new ByteArrayBuffer();
		vBuffer.WriteUShort((ushort)vCardID);
		vBuffer.WriteUShort(this.GetCardNumber(vCardID));
		GameInfo.NetMgr.SendMessage(25, 2, vBuffer);
	}

	/// <summary>
	/// Returns the last entry with this CardType, since the loop does not stop at a match; with no
	/// match it returns the newly constructed entry.
	/// </summary>
	private rLuckyCardSaleInfoType GetSaleInfo(int vID)
	{
		rLuckyCardSaleInfoType result = new rLuckyCardSaleInfoType();
		for (int i = 0; i < this.mCardInfo.Length; i++)
		{
			if ((int)this.mCardInfo[i].CardType == vID)
			{
				result = this.mCardInfo[i];
			}
		}
		return result;
	}

	/// <summary>
	/// CardNumber of the first entry with this type, or 0 when none matches.
	/// </summary>
	private ushort GetCardNumber(int vID)
	{
		ushort result = 0;
		for (int i = 0; i < this.mCardInfo.Length; i++)
		{
			if (vID == (int)this.mCardInfo[i].CardType)
			{
				result = this.mCardInfo[i].CardNumber;
				break;
			}
		}
		return result;
	}

	private void Button_Cancel(object vObject)
	{
		GameInfo.UIMgr.CloseUI(eUI.BuyMsg);
	}

	/// <summary>
	/// vError indexes Const_Scratch.LuckyCardError directly, so it must lie within that table.
	/// </summary>
	public void ErrorMsg(byte vError)
	{
		GameInfo.BubbleMsgMgr.AddMsg(Const_Common.GetDataString(Const_Scratch.LuckyCardError[(int)vError]), "[FFFF00]", 1f);
	}

	/// <summary>
	/// Card index 0 reads "&lt;PlayerID&gt;PrizeRecords.txt", and any other index reads
	/// "PrizeRecord&lt;index&gt;.txt". A missing file, which gives null bytes, leaves the list
	/// unchanged. Records are appended without clearing, and the list must still exist, so this
	/// must not run after CloseUI.
	/// </summary>
	public void LoadPrizeRecord()
	{
		string path = Application.persistentDataPath + "/Resources/" + GameInfo.LangPath + "Games/Scratch/Save/";
		string name = string.Format("PrizeRecord{0}.txt", this.mCardIndex);
		if (this.mCardIndex == 0)
		{
			name = GameInfo.RoleMgr.Base.PlayerID + "PrizeRecords.txt";
		}
		byte[] vBytes = Tools.Load(path, name, 0, false);
		if (vBytes == null)
		{
			return;
		}
		string txt = Encoding.UTF8.GetString(vBytes);
		rSlotPrizeRecord[] vRecords = Tools.DeserializeObject<rSlotPrizeRecord[]>(txt);
		for (int i = 0; i < vRecords.Length; i++)
		{
			this.mPrizeList.Add(vRecords[i]);
		}
	}

	/// <summary>
	/// Card ID 1 is passed as an empty string and every other ID as its decimal text. The buy
	/// dialog is closed first, and the record view's close callback is CloseDataInfo.
	/// </summary>
	private void ControlRecord(object vObject)
	{
		string vCardID = this.mData[this.mCardIndex].ID.ToString();
		if (vCardID == "1")
		{
			vCardID = string.Empty;
		}
		GameInfo.UIMgr.CloseUI(eUI.BuyMsg);
		GameInfo.UIMgr.OpenUI<rUI_SlotDataInfo>(eUI.SlotDataInfo, new rUI_SlotDataInfo(14, new OnUIClickEvent(this.CloseDataInfo), vCardID));
	}

	/// <summary>
	/// Reopens the buy dialog for the same mCardIndex, then closes the record view, returning the
	/// player to where ControlRecord left off.
	/// </summary>
	private void CloseDataInfo(object vObject)
	{
		GameInfo.UIMgr.OpenUI<rUI_BuyMsg>(eUI.BuyMsg, new rUI_BuyMsg(Const_Common.GetDataString(50851), this.GetCradComment(this.mData[this.mCardIndex].ID), 0, new OnUIClickEvent(this.Button_Confirm), new OnUIClickEvent(this.Button_Cancel), new OnUIClickEvent(this.ControlRecord), Const_Common.GetDataString(50852), Const_Common.GetDataString(50853), Const_Common.GetDataString(50854), false));
		GameInfo.UIMgr.CloseUI(eUI.SlotDataInfo);
	}

	/// <summary>
	/// vDataIndex starts at GetDataCount and counts down once per slot, so slots fill from the last
	/// mData row toward the first. Example with three named rows: page 0 slot 01 shows mData[2], 02
	/// shows mData[1], 03 shows mData[0], and slots 04 to 09 get the blank layout.
	/// </summary>
	private void SetCardList()
	{
		int vDataIndex = this.GetDataCount();
		string vSlotName = string.Empty;
		for (int vPage = 0; vPage < this.mScratchSelect.PageCount; vPage++)
		{
			for (int vSlot = 1; vSlot <= 9; vSlot++)
			{
				// Slot names run "01" to "09", matching the child names under each page object.
				vSlotName = "0" + vSlot.ToString();
				// Only indexes 1 and up are checked here. A row with no CardName is skipped and
				// its slot is left untouched. An index past mData's end skips the slot without
				// counting down.
				if (vDataIndex - 1 > 0)
				{
					if (vDataIndex - 1 >= this.mData.Length)
					{
						continue;
					}
					if (this.mData[vDataIndex - 1].CardName == null)
					{
						vDataIndex--;
						continue;
					}
				}
				// Blank slot: its label is hidden and its background is moved to (0, -20, 0).
				if (vDataIndex <= 0)
				{
					this.FindChild(string.Concat(new string[]
					{
						"Panel_ScratchSelect/Panel_Main/Panel_List/",
						vPage.ToString(),
						"/",
						vSlotName,
						"/Label"
					})).SetActive(false);
					this.FindChild(string.Concat(new string[]
					{
						"Panel_ScratchSelect/Panel_Main/Panel_List/",
						vPage.ToString(),
						"/",
						vSlotName,
						"/Background"
					})).transform.localPosition = new Vector3(0f, -20f, 0f);
				}
				else
				{
					// The sprite name is "Scratch" plus the card ID plus the language suffix, so
					// each card needs one sprite per language.
					this.FindChild(string.Concat(new string[]
					{
						"Panel_ScratchSelect/Panel_Main/Panel_List/",
						vPage.ToString(),
						"/",
						vSlotName,
						"/Background"
					})).GetComponent<UISprite>().spriteName = "Scratch" + this.mData[vDataIndex - 1].ID + GameInfo.RoleMgr.LanguageString;
					// A card with no remaining count shows text 50855 in red instead of its name.
					if (!this.CheckCardCount(this.mData[vDataIndex - 1].ID))
					{
						this.FindChild(string.Concat(new string[]
						{
							"Panel_ScratchSelect/Panel_Main/Panel_List/",
							vPage.ToString(),
							"/",
							vSlotName,
							"/Label"
						})).GetComponent<UILabel>().text = Const_Common.GetDataString(50855);
						this.FindChild(string.Concat(new string[]
						{
							"Panel_ScratchSelect/Panel_Main/Panel_List/",
							vPage.ToString(),
							"/",
							vSlotName,
							"/Label"
						})).GetComponent<UILabel>().color = Color.red;
					}
					else
					{
						this.FindChild(string.Concat(new string[]
						{
							"Panel_ScratchSelect/Panel_Main/Panel_List/",
							vPage.ToString(),
							"/",
							vSlotName,
							"/Label"
						})).GetComponent<UILabel>().text = Const_Common.GetDataGameString(this.GetCardName(this.mData[vDataIndex - 1].ID));
					}
					this.FindChild(string.Concat(new string[]
					{
						"Panel_ScratchSelect/Panel_Main/Panel_List/",
						vPage.ToString(),
						"/",
						vSlotName,
						"/Background"
					})).GetComponent<UISprite>().height = 109;
					this.FindChild(string.Concat(new string[]
					{
						"Panel_ScratchSelect/Panel_Main/Panel_List/",
						vPage.ToString(),
						"/",
						vSlotName,
						"/Background"
					})).GetComponent<UISprite>().width = 159;
					// The slot passes its mData index to EnterScratch, which stores it as
					// mCardIndex.
					this.OnUIClick(string.Concat(new string[]
					{
						"Panel_ScratchSelect/Panel_Main/Panel_List/",
						vPage.ToString(),
						"/",
						vSlotName
					}), new OnUIClickEvent(this.EnterScratch), vDataIndex - 1);
				}
				vDataIndex--;
			}
		}
	}

	/// <summary>
	/// CardName of the first mData row with this ID, or an empty string if none matches.
	/// </summary>
	private string GetCardName(int vCardType)
	{
		string result = string.Empty;
		for (int i = 0; i < this.mData.Length; i++)
		{
			if (this.mData[i].ID == vCardType)
			{
				result = this.mData[i].CardName;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Same lookup as GetCardName but returns LotteryCommnet, which is passed to the buy dialog.
	/// </summary>
	private string GetCradComment(int vCradType)
	{
		string result = string.Empty;
		for (int i = 0; i < this.mData.Length; i++)
		{
			if (this.mData[i].ID == vCradType)
			{
				result = this.mData[i].LotteryCommnet;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Counts rows whose Comment is set. SetCardList starts drawing at index count minus one, so
	/// each row without a Comment drops one row from the end of mData out of the display.
	/// </summary>
	private int GetDataCount()
	{
		int vCount = 0;
		for (int i = 0; i < this.mData.Length; i++)
		{
			if (this.mData[i].Comment != null)
			{
				vCount++;
			}
		}
		return vCount;
	}

	/// <summary>
	/// vCardIndex is compared with CardType; true when any entry of that type has LastCount above
	/// zero.
	/// </summary>
	private bool CheckCardCount(int vCardIndex)
	{
		for (int i = 0; i < this.mCardInfo.Length; i++)
		{
			if ((int)this.mCardInfo[i].CardType == vCardIndex && this.mCardInfo[i].LastCount > 0)
			{
				return true;
			}
		}
		return false;
	}
}
