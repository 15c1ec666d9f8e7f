/// <summary>
/// Builds a nested lookup of achievement rows from the shared achievement table and tests the
/// player's stored progress against each row's condition. DoOtherSaveData must run before
/// OtherSaveData or GetTotalEffortNum are used, because it creates the main-kind, sub-kind and
/// sequence arrays they read. A check by ID looks up one row and returns early when that row's
/// Effort_Mark is already set in the role's EffortMarK array. Otherwise it evaluates the condition
/// through CheckConditionIsReach, sets the mark and sends the ID to the server.
/// GetNowConditionValue reports the same counters as plain numbers, and CheckIsNotGetPrize compares
/// earned marks with reward marks. The instance registers itself in GameInfo.AchievementMgr when
/// constructed and clears that reference in Free.
/// </summary>
public class TAchievementMgr
{
	/// <summary>
	/// Host behaviour handed to the constructor; kept until Free sets it to null.
	/// </summary>
	private UnityEngine.MonoBehaviour mMono;
    /// <summary>
    /// One entry per main kind, with entry k-1 holding main kind k; null until DoOtherSaveData
    /// runs, and replaced by a fresh array on each run.
    /// </summary>
    private rAchievement_OtherSave[] mOtherSaveData;

    /// <summary>
    /// Registers itself as the global achievement manager first, so constructing a newer instance
    /// replaces any earlier one in GameInfo.AchievementMgr.
    /// </summary>
    public TAchievementMgr(UnityEngine.MonoBehaviour vMono)
    {
        GameInfo.AchievementMgr = this;

        mMono = vMono;
    }

    /// <summary>
    /// Returns the array reference itself, so callers see and can change the same entries; null
    /// before DoOtherSaveData has run.
    /// </summary>
    public rAchievement_OtherSave[] OtherSaveData
    {
        get
        {
            return mOtherSaveData;
        }
    }

    /// <summary>
    /// Walks the achievement table twice: once to size the outer array, then again to file each row
    /// under its main kind, sub kind and sequence, allocating inner arrays the first time each
    /// level is reached.
    /// </summary>
    public void DoOtherSaveData()
    {
        // A byte, matching MainKind; only the largest main kind matters here, not how many
        // distinct kinds exist.
        byte MaxMain = 0;
        rAchievementData_Load Data;
        for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
        {
            // This first pass only finds the largest MainKind, so the outer array can be sized
            // before any row is placed.
            Data = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
            if (Data.MainKind > MaxMain)
                MaxMain = Data.MainKind;
        }

        // Sized by the largest main kind, not by the count of kinds. For example, rows with main
        // kinds 1, 2 and 5 give length 5, with kind 5 at index 4 and indexes 2 and 3 left at their
        // defaults.
        mOtherSaveData = new rAchievement_OtherSave[MaxMain];

        for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
        {
            Data = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
      
            // Main kind 0 has no slot under the minus-one indexing, so such rows are skipped
            // entirely and add nothing to any TotalCount.
            if(Data.MainKind == 0)
                continue;
            // Counted before the sub-kind and sequence checks, so a row with SubKind or
            // Effort_Sequence 0 still adds to its main kind's total.
            mOtherSaveData[Data.MainKind - 1].TotalCount++;
            if (mOtherSaveData[Data.MainKind - 1].SubData == null)
            {
                // Allocated once, on the first row seen for this main kind. Its length is the
                // table's largest sub kind for that main kind, so SubKind must lie between 1 and
                // that value.
                mOtherSaveData[Data.MainKind - 1].SubData = new rAchievement_SubData[GameInfo.DataMgr.Data_Achievement.GetSubMaxKindByMainKind(Data.MainKind)];
            }
            // Sub kind 0 has no slot; the row has already been counted toward its main kind's
            // total.
            if(Data.SubKind == 0)
                continue;

            if (mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data == null)
            {
                // Ten sequence slots per sub kind, so Effort_Sequence must be 1 to 10 for the row
                // to be stored.
                mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data = new rAchievementData_Save[10];
            }
            // Sequence 0 has no slot; by this point the row has been counted and its sub kind's
            // Data array exists.
            if(Data.Effort_Sequence == 0)
                continue;

            // Three prize slots, filled below from the row's ItemID1 to ItemID3 and ItemNum1 to
            // ItemNum3.
            if (mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize == null)
            {
                mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize = new rAchievement_Prize[3];
            }

            // Copies the row's fields into the slot for its sequence; a later row with the same
            // main kind, sub kind and sequence overwrites an earlier one.
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].ID = Data.ID;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Effort_Mark = Data.Effort_Mark;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].NAME = Data.NAME;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Method = Data.Method;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Effort_Kind = Data.Effort_Kind;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].ShowMSG = Data.ShowMSG;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].ConditionKind = Data.ConditionKind;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].ConditionValue = Data.ConditionValue;

            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize[0].ItemID = Data.ItemID1;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize[0].ItemNum = Data.ItemNum1;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize[1].ItemID = Data.ItemID2;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize[1].ItemNum = Data.ItemNum2;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize[2].ItemID = Data.ItemID3;
            mOtherSaveData[Data.MainKind - 1].SubData[Data.SubKind - 1].Data[Data.Effort_Sequence - 1].Prize[2].ItemNum = Data.ItemNum3;
        }
    }

    public void CheckReachAchievement(int vMainKind = 0)
    {
    }

    public void CheckAchievementByMark(ushort vMark)
    {
        rAchievementData_Load Data;
    }

    public void CheckAchievementByID(ushort vID)
    {
        // The row found by key supplies the Effort_Mark, ConditionKind and ConditionValue used by
        // the rest of the method.
        rAchievementData_Load Data = GameInfo.DataMgr.Data_Achievement.GetDataByKey(vID);

        int Cont;

        // A result above zero means the mark is already recorded in the role's EffortMarK, so the
        // condition is neither tested nor sent again.
        Cont = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, Data.Effort_Mark);
        if ( Cont > 0)
        {
            return;
        }

        // Nothing changes unless the condition is met; otherwise the mark stays clear and a later
        // call can test it again.
        if (CheckConditionIsReach(Data.ConditionKind, Data.ConditionValue))
        {
            // The mark is set locally with value 1 before the ID is sent to the server.
            GameInfo.RoleMgr.Set_OD_EffortMark(Data.Effort_Mark, 1);
            SendGetAchievement(Data.ID);
        }
    }

    /// <summary>
    /// Same flow as CheckAchievementByID but with no condition test: any row whose mark is not yet
    /// set is marked and sent at once.
    /// </summary>
    public void CheckAchievementAllClearByID(ushort vID)
    {
        rAchievementData_Load Data = GameInfo.DataMgr.Data_Achievement.GetDataByKey(vID);

        int Cont;

        Cont = Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, Data.Effort_Mark);
        if ( Cont > 0)
        {
            return;
        }
        GameInfo.RoleMgr.Set_OD_EffortMark(Data.Effort_Mark, 1);
        SendGetAchievement(Data.ID);

       
    }

    /// <summary>
    /// Returns true when the role's value for the condition kind has reached vValue. A kind not
    /// listed in the switch, such as 56 or 58, leaves Reach false.
    /// </summary>
    private bool CheckConditionIsReach(ushort vConditionKind, int vValue)
    {
        int cont = 0;
        bool Reach = false;

        switch (vConditionKind)
        {
            case 1:
                if (GameInfo.RoleMgr.OD.EffortProperty1.HeadCount >= vValue)
                    Reach = true;
                break;
            case 2:
                // Kind 2 counts table rows whose Effort_Mark is set, so two rows sharing one mark
                // are both counted. For example, three marked rows with vValue 3 give true.
                for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
                {
                    rAchievementData_Load Data = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, Data.Effort_Mark) > 0)
                    {
                        cont++;
                    }
                }
                if (cont >= vValue)
                    Reach = true;
                break;
            case 3:
                if (GameInfo.RoleMgr.OD.EffortProperty1.GoodFriendNum >= vValue)
                    Reach = true;
                break;
            case 4:
                if (GameInfo.RoleMgr.OD.EffortProperty1.InviteFriendNum >= vValue)
                    Reach = true;
                break;
            case 5:
                if (GameInfo.RoleMgr.OD.EffortProperty1.MaxGMoney >= vValue)
                    Reach = true;
                break;
            case 6:
                // Kind 6 compares the role's base level rather than an effort counter.
                if (GameInfo.RoleMgr.Base.LV >= vValue)
                    Reach = true;
                break;
            case 7:
                if ( GameInfo.RoleMgr.Base.MarketingPoint >= vValue)
                    Reach = true;
                break;
            case 8:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_Play >= vValue)
                    Reach = true;
                break;
            case 9:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_Win >= vValue)
                    Reach = true;
                break;
            case 10:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_Bonus >= vValue)
                    Reach = true;
                break;
            case 11:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe >= vValue)
                    Reach = true;
                break;
            case 12:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinCrazyWuDe >= vValue)
                    Reach = true;
                break;
            case 13:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe >= vValue)
                    Reach = true;
                break;
            case 14:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseCrazyWuDe >= vValue)
                    Reach = true;
                break;
            case 15:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Play >= vValue)
                    Reach = true;

                break;
            case 16:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Win >= vValue)
                    Reach = true;
                break;
            case 17:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit >= vValue)
                    Reach = true;
                break;
            case 18:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR >= vValue)
                    Reach = true;
                break;
            case 19:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven >= vValue)
                    Reach = true;
                break;
            case 20:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond >= vValue)
                    Reach = true;
                break;
            case 21:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_RT >= vValue)
                    Reach = true;
                break;
            case 22:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Rush >= vValue)
                    Reach = true;
                break;
            case 23:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Play >= vValue)
                    Reach = true;
                break;
            case 24:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Win >= vValue)
                    Reach = true;
                break;
            case 25:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit >= vValue)
                    Reach = true;
                break;
            case 26:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR >= vValue)
                    Reach = true;
                break;
            case 27:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven >= vValue)
                    Reach = true;
                break;
            case 28:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond >= vValue)
                    Reach = true;
                break;
            case 29:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Specail >= vValue)
                    Reach = true;
                break;
            case 30:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_SuperSpecail >= vValue)
                    Reach = true;
                break;
            case 31:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Rush >= vValue)
                    Reach = true;
                break;
            case 32:
                // Kinds 32 and 33 ignore vValue: they are reached only when all four listed
                // counters are above zero.
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond > 0)
                    Reach = true;
                break;
            case 33:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond > 0)
                    Reach = true;
                break;
            case 34:
                {
                    // Sum of wins and losses. For example, 3 wins and 4 losses with vValue 7 give
                    // 7 >= 7, so the result is true.
                    int ii = GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe + GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe;
                    if (ii >= vValue)
                        Reach = true;
                }
                break;
            case 35:
                if (GameInfo.RoleMgr.OD.EffortProperty1.BankruptCount >= vValue)
                    Reach = true;
                break;
            case 36:
                if (GameInfo.RoleMgr.OD.EffortProperty1.ShowMeMoneyCount >= vValue)
                    Reach = true;
                break;
            case 37:
                if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_Play >= vValue)
                    Reach = true;
                break;
            case 38:
                if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_Bomb >= vValue)
                    Reach = true;
                break;
            case 39:
                if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_AccWin >= vValue)
                    Reach = true;
                break;
            case 40:
                if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_AddWinMoney >= vValue)
                    Reach = true;
                break;
            case 41:
                if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_WinCount >= vValue)
                    Reach = true;
                break;
            case 42:
                // Sum of three counters. For example, 2, 1 and 0 with vValue 3 give true.
                int iu = GameInfo.RoleMgr.OD.EffortProperty1.BJ_BlackJack + GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7 + GameInfo.RoleMgr.OD.EffortProperty1.BJ_FiveCards;
                if (iu >= vValue)
                    Reach = true;
                break;
            case 43:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7 >= vValue)
                    Reach = true;
                  break;
            case 44:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_Count >= vValue)
                      Reach = true;
                  break;
            case 45:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetBanker >= vValue)
                      Reach = true;
                  break;
            case 46:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPlayer >= vValue)
                      Reach = true;
                  break;
            case 47:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPair >= vValue)
                      Reach = true;
                  break;
            case 48:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetSame >= vValue)
                      Reach = true;
                  break;
            case 49:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoneyCount >= vValue)
                      Reach = true;
                  break;
            case 50:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoney >= vValue)
                      Reach = true;
                  break;
            case 51:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_AccCount >= vValue)
                      Reach = true;
                  break;
            case 52:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_LoseCount >= vValue)
                      Reach = true;
                  break;
            case 53:
                if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Count >= vValue)
                    Reach = true;
                break;
            case 54:
                  if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinCount >= vValue)
                      Reach = true;
                  break;
            case 55:
                 if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinMoney >= vValue)
                     Reach = true;
                 break;
            case 57:
                 if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Special >= vValue)
                     Reach = true;
                 break;
            case 59:
                 if (GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Leopard >= vValue)
                     Reach = true;
                 break;
            // Kinds 1901 to 1906 ignore vValue and depend only on whether GameMgr.CheckGame
            // reports the matching game type.
            case 1901:
                if (GameInfo.GameMgr.CheckGame((int)Constant.GAMETYPE.FISHYROAD))
                    Reach = true;
                break;
            case 1902:
                if (GameInfo.GameMgr.CheckGame((int)Constant.GAMETYPE.FORTUNEWHEEL))
                    Reach = true;
                break;
            case 1903:
                if (GameInfo.GameMgr.CheckGame((int)Constant.GAMETYPE.WU_DE_TI_DE))
                    Reach = true;
                break;
            case 1904:
                if (GameInfo.GameMgr.CheckGame((int)Constant.GAMETYPE.BJ))
                    Reach = true;
                break;
            case 1905:
                if (GameInfo.GameMgr.CheckGame((int)Constant.GAMETYPE.BACCARAT))
                    Reach = true;
                break;
            case 1906:
                if (GameInfo.GameMgr.CheckGame((int)Constant.GAMETYPE.SICBO))
                    Reach = true;
                break;
            // Kinds 1001 to 1010 are always reached, whatever vValue is.
            case 1001:
            case 1002:
            case 1003:
            case 1004:
            case 1005:
            case 1006:
            case 1007:
            case 1008:
            case 1009:
            case 1010:
                Reach = true;
                break;
        }
        
        return Reach;
    }

    /// <summary>
    /// Returns true as soon as it finds a row whose mark is set in EffortMarK but not in
    /// RewardMarK. Returns false when no such row exists or when either mark array is null.
    /// </summary>
    public bool CheckIsNotGetPrize()
    {
        bool cont = false;

        for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
        {
            rAchievementData_Load Data = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
            // A null earned-marks array stops the scan and leaves the result false.
            if (GameInfo.RoleMgr.OD.Effort.EffortMarK == null)
                break;
            // Rows not yet earned cannot have a pending prize, so they are passed over.
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, Data.Effort_Mark) == 0)
                continue;
            // A null reward-marks array ends the scan with false, even when earned marks exist.
            if (GameInfo.RoleMgr.OD.Effort.RewardMarK == null)
                break;
            // The first earned row with no reward mark ends the scan with true.
            if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.RewardMarK, Data.Effort_Mark) == 0)
            {
                cont = true;
                break;
            }
        }
        return cont;
    }
    /// <summary>
    /// Maps a game type to a fixed mark number and passes it to CheckAchievementByMark; any other
    /// game type does nothing.
    /// </summary>
    public void CheckDownloadGameEffort(int vGameType)
    {
        switch (vGameType)
        {
            case (int)Constant.GAMETYPE.FISHYROAD:
                CheckAchievementByMark(31);
                break;
            case (int)Constant.GAMETYPE.FORTUNEWHEEL:
                CheckAchievementByMark(61);
                break;
            case (int)Constant.GAMETYPE.WU_DE_TI_DE:
                CheckAchievementByMark(91);
                break;
            case (int)Constant.GAMETYPE.BJ:
                CheckAchievementByMark(121);
                break;
            case (int)Constant.GAMETYPE.BACCARAT:
                CheckAchievementByMark(151);
                break;
            case (int)Constant.GAMETYPE.SICBO:
                CheckAchievementByMark(181);
                break;
            case (int)Constant.GAMETYPE.MAIN_LOBBY:
                CheckAchievementByMark(211);
                break;
        }
    }

    /// <summary>
    /// Sums TotalCount over every main kind, so DoOtherSaveData must have run first or
    /// mOtherSaveData is null. The ushort total wraps past 65535 in an unchecked context.
    /// </summary>
    public ushort GetTotalEffortNum()
    {
        ushort total = 0;
        for(int i = 0;i< mOtherSaveData.Length ;i++)
        {
            total += mOtherSaveData[i].TotalCount;
        }
        return total;
    }

    /// <summary>
    /// Returns the current value that CheckConditionIsReach compares against vValue for the same
    /// kind. Kinds 1901 to 1906, kinds 1001 to 1010 and any unlisted kind fall through to 0.
    /// </summary>
    public uint GetNowConditionValue(ushort vConditionKind)
    {
        int cont = 0;
        switch (vConditionKind)
        {
            case 1:
                return GameInfo.RoleMgr.OD.EffortProperty1.HeadCount;
            case 2:
                // Same count as kind 2 in CheckConditionIsReach: every table row whose Effort_Mark
                // is set adds one.
                for (int i = 0; i < GameInfo.DataMgr.Data_Achievement.Count; i++)
                {
                    rAchievementData_Load Data = GameInfo.DataMgr.Data_Achievement.GetDataByIndex(i);
                    if (Tools.Get_ArrayMark(GameInfo.RoleMgr.OD.Effort.EffortMarK, Data.Effort_Mark) > 0)
                    {
                        cont++;
                    }
                }
                return (uint)cont;
            case 3:
                return GameInfo.RoleMgr.OD.EffortProperty1.GoodFriendNum;
            case 4:
                return GameInfo.RoleMgr.OD.EffortProperty1.InviteFriendNum;
            case 5:
                return GameInfo.RoleMgr.OD.EffortProperty1.MaxGMoney;
            case 6:
                return GameInfo.RoleMgr.Base.LV;
            case 7:
                return (uint)GameInfo.RoleMgr.Base.MarketingPoint;
            case 8:
                return GameInfo.RoleMgr.OD.EffortProperty1.Hero_Play;
            case 9:
                return GameInfo.RoleMgr.OD.EffortProperty1.Hero_Win;
            case 10:
                return GameInfo.RoleMgr.OD.EffortProperty1.Hero_Bonus;
            case 11:
                return GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe;
            case 12:
                return GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinCrazyWuDe;
            case 13:
                return GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe;
            case 14:
                return GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseCrazyWuDe;
            case 15:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Play;
            case 16:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Win;
            case 17:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit;
            case 18:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR;
            case 19:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven;
            case 20:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond;
            case 21:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_RT;
            case 22:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Rush;
            case 23:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Play;
            case 24:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Win;
            case 25:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit;
            case 26:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR;
            case 27:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven;
            case 28:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond;
            case 29:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Specail;
            case 30:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_SuperSpecail;
            case 31:
                return GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Rush;
            case 32:
                // Kinds 32 and 33 report 1 when all four counters are above zero and 0 otherwise,
                // so their value never exceeds 1.
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit1_Diamond > 0)
                    return 1;
                else
                    return 0;
            case 33:
                if (GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Fruit > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_BAR > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Seven > 0 && GameInfo.RoleMgr.OD.EffortProperty1.Fruit2_Diamond > 0)
                    return 1;
                else
                    return 0;
            case 34:
            {
                // Each counter is cast to uint before adding, so the sum is computed in uint.
                uint ii = (uint)GameInfo.RoleMgr.OD.EffortProperty1.Hero_WinWuDe + (uint)GameInfo.RoleMgr.OD.EffortProperty1.Hero_LoseWuDe;
                return ii;
            }
            case 35:
                return GameInfo.RoleMgr.OD.EffortProperty1.BankruptCount;
            case 36:
                return GameInfo.RoleMgr.OD.EffortProperty1.ShowMeMoneyCount;
            case 37:
                return (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_Play;
            case 38:
                return GameInfo.RoleMgr.OD.EffortProperty1.BJ_Bomb;
            case 39:
                return GameInfo.RoleMgr.OD.EffortProperty1.BJ_AccWin;
            case 40:
                return (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_AddWinMoney;
            case 41:
                return (uint)GameInfo.RoleMgr.OD.EffortProperty1.BJ_WinCount;
            case 42:
                // Summed as int and then cast to uint, the same sum CheckConditionIsReach uses for
                // kind 42.
                int iu = GameInfo.RoleMgr.OD.EffortProperty1.BJ_BlackJack + GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7 + GameInfo.RoleMgr.OD.EffortProperty1.BJ_FiveCards;
                return (uint)iu;
            case 43:
                  return GameInfo.RoleMgr.OD.EffortProperty1.BJ_Three7;
            case 44:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_Count;
            case 45:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetBanker;
            case 46:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPlayer;
            case 47:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetPair;
            case 48:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_BetSame;
            case 49:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoneyCount;
            case 50:
                return (uint)GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_WinMoney;
            case 51:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_AccCount;
            case 52:
                  return GameInfo.RoleMgr.OD.EffortProperty1.Baccarat_LoseCount;
            case 53:
                return GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Count;
            case 54:
                  return GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinCount;
            case 55:
                 return (uint)GameInfo.RoleMgr.OD.EffortProperty1.SicBo_WinMoney;
            case 57:
                 return GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Special;
            case 59:
                 return GameInfo.RoleMgr.OD.EffortProperty1.SicBo_Leopard;
        }
        return 0;
    }
    
    /// <summary>
    /// Writes the achievement ID as a ushort into a new buffer and sends it with message codes 0xF8
    /// and 1.
    /// </summary>
    private void SendGetAchievement(ushort vID)
    {
        LanmeLor.Memory.ByteArrayBuffer Buf = new LanmeLor.Memory.ByteArrayBuffer();
        Buf.WriteUShort(vID);
        GameInfo.NetMgr.SendMessage( 0xF8, 1, Buf);
    }

    /// <summary>
    /// Writes the int value of Table.Man.OD into a new buffer and sends it with message codes 0xFE
    /// and 1.
    /// </summary>
    public void Send_Get_OD_Data( )
    {
        LanmeLor.Memory.ByteArrayBuffer Buf = new LanmeLor.Memory.ByteArrayBuffer();
        Buf.WriteInt((int)Table.Man.OD);
        GameInfo.NetMgr.SendMessage(0xFE, 1, Buf);
    }

    /// <summary>
    /// Clears the global reference and the host behaviour; mOtherSaveData is left as it is.
    /// </summary>
    public void Free()
    {
        GameInfo.AchievementMgr = null;
        mMono = null;
    }

    private bool CheckAchievement(int vNum)
    {
        return false;
    }
    public void Add(int vNum)
    {

    }
    public void Del(int vNum)
    {

    }
}
