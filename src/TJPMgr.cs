/*
 * Keeps the latest jackpot value for each game and pushes changes to whichever game screen is
 * open. Rcv_JP maps an incoming kind code to a property setter; each setter stores the value and,
 * if that game's UI and its inner slot exist, forwards it there. After any received value the game
 * list's lottery display is refreshed. Get_JP reads the stored values back under a separate set of
 * kind codes.
 */
using UnityEngine;

public class TJPMgr
{
	private MonoBehaviour mMono;
	
	#region JP相關
	
	/// <summary>
	/// Last value given to each setter; stays zero until that setter runs.
	/// </summary>
	private ulong mDiamondPrize;
    private ulong mDiamondFruitPrize;
    private ulong mHeroPrize;
    private ulong mOceanPrize;
    private ulong mTsGirlsPrize;
    private ulong mTreasurePrize;
    private ulong mBingoPrize;
    private ulong mSouthPrize;
    private ulong mSanGoPrize;
    private ulong mHorseRacePrize;
	private ulong mLittleGamePrize;
	private ulong mFlowerPrize;
	/// <summary>
	/// Four Hula jackpots, indexed by Rcv_JP kind minus 19.
	/// </summary>
	private ulong[] mHulaPrize = new ulong[4];
	
	#endregion
	
	public TJPMgr(MonoBehaviour vMono)
	{
		GameInfo.JPMgr = this;
		mMono = vMono;
	}
	
	public ulong DiamondPrize
	{
		get { return mDiamondPrize; }
		set { SetDiamondPrize( value ); }
	}

	public ulong DiamondFruitPrize
	{
		get { return mDiamondFruitPrize; }
		set { SetDiamondFruitPrize ( value ); }
	}

	public ulong HeroPrize
	{
		get { return mHeroPrize; }
		set { SetHeroPrize( value ); }
	}

	public ulong OceanPrize
	{
		get { return mOceanPrize; }
		set { SetOceanPrize( value ); }
	}

	public ulong TsGirlsPrize
	{
		get { return mTsGirlsPrize; }
		set { SetTsGirlsPrize( value ); }
	}

	public ulong TreasurePrize
	{
		get { return mTreasurePrize; }
		set { SetTreasurePrize( value ); }
	}

	public ulong BingoPrize
	{
		get { return mBingoPrize; }
		set { SetBingoPrize( value ); }
	}

	public ulong FlowerPrize
	{
		get { return mFlowerPrize; }
		set { SetFlowerPrize( value ); }
	}

	public ulong SouthPrize
	{
		get { return mSouthPrize; }
		set { SetSouthPrize( value ); }
	}

	public ulong SanGoPrize
	{
		get { return mSanGoPrize; }
		set { SetSangoPrize( value ); }
	}

	public ulong HorseRacePrize
	{
		get { return mHorseRacePrize; }
		set { SetHorseRacePrize( value ); }
	}

	public ulong LittleGamePrize
	{
		get { return mLittleGamePrize; }
		set { SetLittleGamePrize( value ); }
	}
	
	/// <summary>
	/// Returns the backing array itself, so writes through it change the stored values.
	/// </summary>
	public ulong[] HulaPrize
	{
		get{ return mHulaPrize; }
	}
	
	public void Free()
	{
		GameInfo.JPMgr = null;
		mMono = null;
	}
	
	/// <summary>
	/// When the FruitSlot UI is open, the value goes through DiamondFruitPrize to that slot and the
	/// method returns, so the RaltalioSlot UI is updated only when FruitSlot is not open.
	/// </summary>
	private void SetDiamondPrize(ulong value)
    {
        mDiamondPrize = value;
        TUI_FruitSlot aSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (aSlot != null) 
        {
            DiamondFruitPrize = value;
            return;
        }
        TUI_RaltalioSlot aRaltalio = (TUI_RaltalioSlot)GameInfo.UIMgr.GetUI(eUI.RaltalioSlot);
        if (aRaltalio == null) return;
		if (aRaltalio.Slot == null) return;
        aRaltalio.Slot.SetPrize(1, mDiamondPrize);
    }

    /// <summary>
    /// Stores nothing itself: it pushes mDiamondPrize, which SetDiamondPrize has already updated,
    /// rather than its argument.
    /// </summary>
    private void SetDiamondFruitPrize(ulong value)
    {
        TUI_FruitSlot aSlot = (TUI_FruitSlot)GameInfo.UIMgr.GetUI(eUI.FruitSlot);
        if (aSlot == null) return;
		if ( aSlot.Slot == null ) return;
        aSlot.Slot.SetPrize(1, mDiamondPrize);
    }

    /// <summary>
    /// Like the setters below, it stores the value first and forwards it only when both the UI and
    /// its inner slot exist; otherwise just the field changes.
    /// </summary>
    private void SetHeroPrize(ulong value)
    {
        mHeroPrize = value;
        TUI_NewHeroSlot aSlot = (TUI_NewHeroSlot)GameInfo.UIMgr.GetUI(eUI.HeroSlot);
        if (aSlot == null) return;
        if (aSlot.HeroSlot == null) return;
        aSlot.HeroSlot.SetJP(5, mHeroPrize);
    }

    private void SetOceanPrize(ulong value)
    {
        mOceanPrize = value;
        TUI_OceanSlot aSlot = (TUI_OceanSlot)GameInfo.UIMgr.GetUI(eUI.OceanSlot);
        if (aSlot == null) return;
        if (aSlot.Slot == null) return;
        aSlot.Slot.SetPrize(6, mOceanPrize);
    }

    private void SetTsGirlsPrize(ulong value)
    {
        mTsGirlsPrize = value;
        TUI_TSGirlsSlot aSlot = (TUI_TSGirlsSlot)GameInfo.UIMgr.GetUI(eUI.TsGirlsSlot);
        if (aSlot == null) return;
        if (aSlot.Slot == null) return;
        aSlot.Slot.SetPrize(7, mTsGirlsPrize);
    }

    private void SetTreasurePrize(ulong value)
    {
        mTreasurePrize = value;
        TUI_TreasureSlot aSlot = (TUI_TreasureSlot)GameInfo.UIMgr.GetUI(eUI.TreasureSlot);
        if (aSlot == null) return;
        if (aSlot.Slot == null) return;
        aSlot.Slot.SetPrize(9, mTreasurePrize);
    }

    private void SetBingoPrize(ulong value)
    {
        mBingoPrize = value;
        TUI_Bingo aSlot = (TUI_Bingo)GameInfo.UIMgr.GetUI(eUI.Bingo);
        if (aSlot == null) return;
        if (aSlot.Bingo == null) return;
        aSlot.Bingo.SetPrize(10, mBingoPrize);
    }

    private void SetSouthPrize(ulong value)
    {
        mSouthPrize = value;
        TUI_SouthSlot aSlot = (TUI_SouthSlot)GameInfo.UIMgr.GetUI(eUI.SouthSlot);
        if (aSlot == null) return;
        if (aSlot.Slot == null) return;
        aSlot.Slot.SetPrize(27, mSouthPrize);
    }

	private void SetFlowerPrize(ulong value)
	{
		mFlowerPrize = value;
		TUI_FlowerSlot aSlot = (TUI_FlowerSlot)GameInfo.UIMgr.GetUI(eUI.FlowerSlot);
		if (aSlot == null) return;
		if (aSlot.Slot == null) return;
		aSlot.Slot.SetPrize(12, mFlowerPrize);
	}

    private void SetSangoPrize(ulong value)
    {
        mSanGoPrize = value;
        TUI_SanGoSlot aSlot = (TUI_SanGoSlot)GameInfo.UIMgr.GetUI(eUI.SanGoSlot);
        if (aSlot == null) return;
        if (aSlot.Slot == null) return;
        aSlot.Slot.SetPrize(7, mSanGoPrize);
    }
	
	private void SetHulaPrize(ulong value,int vKind)
	{
		switch(vKind)
		{
		// Only kinds 19 to 22 get through; the index is kind minus 19, so kind 21 stores into
		// mHulaPrize[2].
		case 19:case 20:case 21:case 22:
			break;
		default:
			return;
		}
		int idx = vKind - 19;
		if(idx < 0 || idx >= 4) return;
        mHulaPrize[idx] = value;
        TUI_HulaSlot aSlot = (TUI_HulaSlot)GameInfo.UIMgr.GetUI(eUI.HulaSlot);
        if (aSlot == null 
		|| aSlot.Slot == null) return;
        // The slot receives only the kind, not the value.
        aSlot.Slot.SetPrize(vKind);
	}
	
	private void SetHorseRacePrize(ulong value)
	{
		mHorseRacePrize = value;
		TUI_HorseRace vSlot = (TUI_HorseRace)GameInfo.UIMgr.GetUI( eUI.HorseRace );
		if( vSlot == null ) return;
		if( vSlot.HorseRace == null ) return;
		if( vSlot.HorseRace.GameTable == null ) return;
		vSlot.HorseRace.GameTable.SetPrize( 25 , mHorseRacePrize );
	}
	
	private void SetLittleGamePrize(ulong value)
	{
		mLittleGamePrize = value;
		// This jackpot goes to GameInfo.LittleGameMgr instead of a UI; with no manager the value
		// is just stored.
		if(GameInfo.LittleGameMgr == null) return;
		GameInfo.LittleGameMgr.UpDateJP( mLittleGamePrize );
	}

	public void Add_JP()
	{
		
	}

	public void Del_JP()
	{
		
	}

	public void Pull_JP()
	{
		
	}

	/// <summary>
	/// Routes a kind code to the matching setter; an unlisted kind changes nothing, but the lottery
	/// display is still refreshed if the Game UI is open.
	/// </summary>
	public void Rcv_JP(byte vKind , ulong vValue)
	{
        switch (vKind)
        {
            case 1: DiamondPrize = vValue;  break;
            case 5: HeroPrize = vValue;     break;
            case 6: OceanPrize = vValue;    break;
            case 7: SanGoPrize = vValue;    break;
            case 9: TreasurePrize = vValue; break;
            case 10: BingoPrize = vValue;   break;
			case 12: FlowerPrize = vValue;  break;
			case 27: SouthPrize = vValue;    break;
			case 19:case 20:case 21:case 22: SetHulaPrize(vValue, vKind);  break;
			case 25: HorseRacePrize = vValue;    break;
			case 26: LittleGamePrize = vValue;    break;
        }
		
        TUI_Game vTUI_Game = (TUI_Game)GameInfo.UIMgr.GetUI(eUI.Game);
        if (vTUI_Game != null)
        {
            vTUI_Game.GameList.UpdateLottory();
        }
	}

	public void Send_JP()
	{
		
	}
	
	/// <summary>
	/// Uses its own kind codes, not those of Rcv_JP: Rcv_JP(1, v) sets DiamondPrize, which Get_JP
	/// returns for 111 or 112. For 121 only mHulaPrize[0] is returned, and any unlisted kind yields
	/// 0.
	/// </summary>
	public ulong Get_JP(int vKind)
	{
		ulong value = 0;
		switch(vKind)
		{
		case 111 : case 112 :
			value = DiamondPrize;
			break;
		case 110 :
			value = HeroPrize;
			break;
		case 113 :
			value = OceanPrize;
			break;
		case 114 :
			value = TsGirlsPrize;
			break;
		case 116 :
			value = TreasurePrize;
			break;
		case 16 :
			value = BingoPrize;
			break;
		case 118 :
			value = SouthPrize;
			break;
		case 121 :
			value = mHulaPrize[0];
			break;
		case 20 :
			value = HorseRacePrize;
			break;
		case 201 :
			value = LittleGamePrize;
			break;
		case 115 :
			value = FlowerPrize;
			break;
		case 119 :
			value = SanGoPrize;
			break;
		default:
			value = 0;
			break;
		}
		return value;
	}
}
