/*
 * Decides whether an activity from the activity table is running at the current server time,
 * looking rows up either by game kind or by activity number. Both lookups turn each matching row's
 * schedule into an OLE Automation date through GetStartTime and GetEndTime, which read RankCycle.
 * One-off rows keep their stored times, weekly rows are placed in the current Monday-to-Sunday
 * week, and daily rows are placed on today's date. A row counts as active when start ≤ server time
 * < end, and the first such row ends the search.
 */
using System;


public static class TActivityMgr
{
    //判斷收到的時間是否現在是活動中
    public static bool IsInActivity(int vGameType)
    {
        if (null == GameInfo.DataMgr)
            return false;

        // Times are recomputed for every row that matches, whatever its cycle. The result is false
        // when the data manager is absent or no row of this game kind is inside its window.
        for (int i = 0; i < GameInfo.DataMgr.Data_Activity.Count; i++)
        {
            rActivity mActivity = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);

            if (vGameType != mActivity.GameKind)
                continue;

            mActivity.StartTime = GetStartTime(mActivity);
            mActivity.EndTime = GetEndTime(mActivity);

            // The end is exclusive: a server time exactly equal to EndTime counts as finished.
            if (mActivity.StartTime <= GameInfo.GameMgr.ServerTime.ToOADate())
                if (mActivity.EndTime > GameInfo.GameMgr.ServerTime.ToOADate())
                    return true;
        }
        return false;
    }
    //判斷收到的時間是否現在是活動中
    public static bool IsInActivity_ByActID(byte vActNum)
    {
        if (null == GameInfo.DataMgr)
            return false;

        for (int i = 0; i < GameInfo.DataMgr.Data_Activity.Count; i++)
        {
            rActivity mActivity = GameInfo.DataMgr.Data_Activity.GetDataByIndex(i);

            if (vActNum != mActivity.ActNum)
                continue;

            // Weekly and daily activities are recomputed; the others keep the table's times.
            if (mActivity.RankCycle == 2 || mActivity.RankCycle == 3)
            {
                mActivity.StartTime = GetStartTime(mActivity);
                mActivity.EndTime = GetEndTime(mActivity);
            }

            DateTime dateValue10 = mActivity.StartTime.ToDateTime();
            DateTime dateValue11 = mActivity.EndTime.ToDateTime();


            if (mActivity.StartTime <= GameInfo.GameMgr.ServerTime.ToOADate())
                if (mActivity.EndTime > GameInfo.GameMgr.ServerTime.ToOADate())
                    return true;
        }

        return false;
    }

    //起始時間
    public static double GetStartTime(rActivity vData)
    {
        DateTime startTime = GameInfo.GameMgr.ServerTime;
        DateTime CombineTime = GameInfo.GameMgr.ServerTime;

        switch (vData.RankCycle)
        {
            case 1: //一次性

                return vData.StartTime;

            case 2: //週期性
                // DayOfWeek gives Sunday as 0, so it is remapped to make Monday 1 and Sunday 7.
                // Shifting by WeekStart minus today's number lands in the current Monday-based
                // week. For example, on a Sunday (7) with WeekStart 1, the date moves back 6 days
                // to Monday.
                int Week1 = (int)startTime.DayOfWeek;
                if (Week1 == 0) Week1 = 7;

                startTime = startTime.AddDays(vData.WeekStart - Week1);
                // StartHour must be 0–23 and StartMin 0–59, or the DateTime constructor throws.
                CombineTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, vData.StartHour, vData.StartMin, 0);
                return CombineTime.ToOADate();

            case 3: //每天

                CombineTime = new DateTime(startTime.Year, startTime.Month, startTime.Day, vData.StartHour, vData.StartMin, 0);
                return CombineTime.ToOADate();
        }

        return 0d;
    }

    //結束時間
    public static double GetEndTime(rActivity vData)
    {
        DateTime endTime = GameInfo.GameMgr.ServerTime;
        DateTime CombineTime = GameInfo.GameMgr.ServerTime;
        switch (vData.RankCycle)
        {
            case 1: //一次性

                return vData.EndTime;

            case 2: //週期性
                int Week1 = (int)endTime.DayOfWeek;
                if (Week1 == 0) Week1 = 7;

                // Mirrors the start calculation using WeekEnd, EndHour and EndMin.
                endTime = endTime.AddDays(vData.WeekEnd - Week1);
                CombineTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, vData.EndHour, vData.EndMin, 0);
                return CombineTime.ToOADate();

            case 3: //每天

                CombineTime = new DateTime(endTime.Year, endTime.Month, endTime.Day, vData.EndHour, vData.EndMin, 0);
                return CombineTime.ToOADate();
        }

        return 0d;
    }
}
